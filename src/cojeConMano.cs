/*
 * Lets one Touch controller's hand grab, hold and throw objects that carry esCojible. Trigger
 * callbacks keep the latest such object touched in CollidingObject. Each frame, Update reads the
 * grip axis and grabs above 0.2 or releases below it, using the left or right slot chosen by
 * m_controller. A shared manosManager stores the instance ID each hand holds, so releasing one
 * hand can pass the object to the other hand instead of throwing it. Start must run before any
 * grab, since it fills Manos and trackingSpace.
 */
using UnityEngine;
using UnityEngine.UI;

public class cojeConMano : MonoBehaviour
{
     /// <summary>
     /// Any grabbable object that leaves sets this back to null, even if it is not the one stored.
     /// </summary>
     public GameObject CollidingObject;
     /// <summary>
     /// Each instance uses only the slot that matches its m_controller, because Update branches on
     /// that value.
     /// </summary>
     public GameObject objectInHandR;
     public GameObject objectInHandL;

     public Transform trackingSpace;

   /// <summary>
   /// LTouch drives the left branch of Update and RTouch the right one; any other value makes
   /// Update do nothing.
   /// </summary>
   [SerializeField] protected OVRInput.Controller m_controller;

     private Text identificador;

     manosManager Manos;
    // Start is called before the first frame update
    void Start()
    {

         // Release uses this rotation to turn tracking-space controller velocities into
         // world-space ones.
         trackingSpace = GameObject.Find("/OVRCameraRig/TrackingSpace").transform;
         Manos = GameObject.Find("/manosManager").GetComponent<manosManager>();
    }

     public void OnTriggerEnter(Collider other){

        if(other.gameObject != null && other.gameObject.GetComponent<esCojible>() != null){
          CollidingObject = other.gameObject;
        }
     }

     public void OnTriggerExit(Collider other){
        if(other.gameObject.GetComponent<esCojible>() != null)
        CollidingObject = null;
     }

    // Update is called once per frame
    void Update()
    {

    // Grabbing needs a candidate and an empty hand, and release needs a held object; at exactly
    // 0.2 neither branch fires, so the current state is kept.
    if(m_controller == OVRInput.Controller.LTouch){
     if(OVRInput.Get(OVRInput.Axis1D.PrimaryHandTrigger, OVRInput.Controller.Active)>0.2f
     && CollidingObject && objectInHandL == null)
            {
               GrabObjectL();
            }
       if (OVRInput.Get(OVRInput.Axis1D.PrimaryHandTrigger, OVRInput.Controller.Active) < 0.2f &&  objectInHandL
     && objectInHandL != null)
            {
                ReleaseObjectL();
            }
            }

     if(m_controller == OVRInput.Controller.RTouch){
     if(OVRInput.Get(OVRInput.Axis1D.SecondaryHandTrigger, OVRInput.Controller.Active)>0.2f
     && CollidingObject && objectInHandR == null)
            {

               GrabObjectR();
            }

      if (OVRInput.Get(OVRInput.Axis1D.SecondaryHandTrigger, OVRInput.Controller.Active) < 0.2f &&  objectInHandR
     && objectInHandR != null)
            {
                ReleaseObjectR();
            }


     }
    }

    public void GrabObjectR(){
      // Parenting the object to the hand and making it kinematic makes it follow the hand instead
      // of physics, and recording its instance ID lets the other hand see that the object is
      // shared.
      objectInHandR = CollidingObject;
      Manos.setManoR(objectInHandR.GetInstanceID());
      objectInHandR.transform.SetParent(transform);
      objectInHandR.GetComponent<Rigidbody>().isKinematic = true;

   }
   public void GrabObjectL(){
    objectInHandL = CollidingObject;
    Manos.setManoL(objectInHandL.GetInstanceID());
    objectInHandL.transform.SetParent(transform);
    objectInHandL.GetComponent<Rigidbody>().isKinematic = true;
   }

  private void ReleaseObjectR(){
      // This becomes true only when the left ID is nonzero and equals the right ID; for example,
      // IDs 5 and 5 give true, while 5 and 0 give false.
      bool manos = false;

      if(Manos.getManoL() != 0){

        if(Manos.getManoR() == Manos.getManoL()){
          manos = true;
        }
        else{
          manos = false;
        }
      }

        if(manos == false){


        objectInHandR.GetComponent<Rigidbody>().isKinematic = false;
        objectInHandR.transform.SetParent(null);
        // Controller velocities are in tracking space, so they are rotated into world space; the
        // linear one is scaled by 1.7, so a 2 m/s swing throws at 3.4 m/s.
        objectInHandR.GetComponent<Rigidbody>().velocity = trackingSpace.rotation * OVRInput.GetLocalControllerVelocity(m_controller)* 1.7f;

        objectInHandR.GetComponent<Rigidbody>().angularVelocity = trackingSpace.rotation * OVRInput.GetLocalControllerAngularVelocity(m_controller);
        objectInHandR = null;
      }
      else{
        // The left hand still holds it, so it follows that hand.
        foreach(cojeConMano mano in FindObjectsOfType<cojeConMano>())
          if(mano.objectInHandL == objectInHandR) objectInHandR.transform.SetParent(mano.transform);
        objectInHandR = null;
      }
       // Both paths clear the right ID, so the left hand's next release check sees this hand as
       // empty.
       Manos.setManoR(0);
  }

  private  void ReleaseObjectL(){
    bool manos = false;
      if(Manos.getManoR() != 0){
        if(Manos.getManoR() == Manos.getManoL()){
          manos = true;
        }
        else{
          manos = false;
        }
      }
    if(manos == false){
        objectInHandL.GetComponent<Rigidbody>().isKinematic = false;
        objectInHandL.transform.SetParent(null);
        objectInHandL.GetComponent<Rigidbody>().velocity = trackingSpace.rotation * OVRInput.GetLocalControllerVelocity(m_controller)* 1.7f;
        objectInHandL.GetComponent<Rigidbody>().angularVelocity = trackingSpace.rotation * OVRInput.GetLocalControllerAngularVelocity(m_controller);
        objectInHandL = null;
      }
      else{
        // If the right hand still holds the same object, the object is reparented to that hand and
        // stays kinematic.
        foreach(cojeConMano mano in FindObjectsOfType<cojeConMano>())
          if(mano.objectInHandR == objectInHandL) objectInHandL.transform.SetParent(mano.transform);
        objectInHandL = null;
      }

      Manos.setManoL(0);
   }
}
