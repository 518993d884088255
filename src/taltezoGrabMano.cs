/*
 * Lets a VR hand pick up and throw objects. Trigger events record the last entered object that has
 * an esCojible component. Each frame, Update grabs that object when the assigned controller's hand
 * trigger rises above 0.2 and releases it when the trigger falls below 0.2. On release the object
 * is returned to physics and given the controller's velocity, rotated into world space.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class taltezoGrabMano : MonoBehaviour
{
    public GameObject CollidingObject;
    public GameObject objectInHand;
    public Transform trackingSpace;
    private Collider col;

    [SerializeField]
    protected OVRInput.Controller m_controller;

    // Start is called before the first frame update
    void Start()
    {
        // The scene must contain this exact path, because otherwise Find returns null and the
        // throw math has no rotation.
        trackingSpace = GameObject.Find("/OVRCameraRig/TrackingSpace").transform;
    }
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject != null &&  other.gameObject.GetComponent<esCojible>() != null)
        {
            // When several grabbable objects overlap the hand, the most recently entered one is
            // the one grabbed.
            CollidingObject = other.gameObject;
            col = other;
        }
       

    }
    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.GetComponent<esCojible>() != null) {
            CollidingObject = null;
        }
    }
  
    // Update is called once per frame
    void Update()
    {
        // The left controller reads the primary hand trigger and the right controller reads the
        // secondary one. A reading of exactly 0.2 neither grabs nor releases.
        if (m_controller == OVRInput.Controller.LTouch)
        {
            if ((OVRInput.Get(OVRInput.Axis1D.PrimaryHandTrigger) > 0.2) && CollidingObject && objectInHand == null)
            {
                GrabObject();
            }
            if ((OVRInput.Get(OVRInput.Axis1D.PrimaryHandTrigger) < 0.2) && objectInHand)
            {
                ReleaseObject();
            }
        }
        if (m_controller == OVRInput.Controller.RTouch)
        {
            if ((OVRInput.Get(OVRInput.Axis1D.SecondaryHandTrigger) > 0.2) && CollidingObject && objectInHand == null)
            {
                GrabObject();
            }
            if ((OVRInput.Get(OVRInput.Axis1D.SecondaryHandTrigger) < 0.2) && objectInHand)
            {
                ReleaseObject();
            }
        }
    }
    public void GrabObject()
    {
        objectInHand = CollidingObject;
        // Parenting makes the object follow the hand. Setting it kinematic stops physics from
        // pulling it away while held.
        objectInHand.transform.SetParent(transform);
        objectInHand.GetComponent<Rigidbody>().isKinematic = true;
    }

    private void ReleaseObject()
    {
        objectInHand.GetComponent<Rigidbody>().isKinematic = false;
        objectInHand.GetComponent<Rigidbody>().useGravity = true;
        objectInHand.transform.SetParent(null);
        // Controller velocity is local to the tracking space, so multiplying by its rotation gives
        // world-space velocity, and 1.7 scales the throw speed.
        objectInHand.GetComponent<Rigidbody>().velocity = trackingSpace.rotation * OVRInput.GetLocalControllerVelocity(m_controller) * 1.7f;
        objectInHand.GetComponent<Rigidbody>().angularVelocity = trackingSpace.rotation * OVRInput.GetLocalControllerAngularVelocity(m_controller);
        objectInHand = null;
    }

    void instancia(float destroyAt, string prefab, Vector3 pos)
    {
        var item = Instantiate(Resources.Load<GameObject>(prefab), pos, Quaternion.identity);
        // The spawned copy is destroyed after destroyAt seconds.
        StartCoroutine(destruye(destroyAt, item));
    }
    IEnumerator destruye(float seconds, GameObject g)
    {
        yield return new WaitForSeconds(seconds);
        Destroy(g);
    }
}
