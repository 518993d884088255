/*
 * Restocks balls. After 60 seconds, and then every 10 seconds, it spawns a "pelota1" prefab at the
 * first reference ball's position. Any object tagged pelota1, pelota2 or pelota3 that enters this
 * trigger spawns a new copy of its kind at the matching reference position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class repone : MonoBehaviour
{
    public GameObject pelota1;
    public GameObject pelota2;
    public GameObject pelota3;
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("nuevaPelota", 60, 10);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void nuevaPelota() {
        instancia("pelota1", pelota1.transform.position);
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag=="pelota1")
            instancia("pelota1", pelota1.transform.position);
        if (other.tag == "pelota2")
            instancia("pelota2", pelota2.transform.position);
        if (other.tag == "pelota3")
            instancia("pelota3", pelota3.transform.position);
        // Every object that enters is destroyed after 12 seconds, whether or not its tag matched.
        StartCoroutine(destruye(12, other.gameObject));
    }

    void instancia(string prefab, Vector3 pos)
    {
        // The prefab name must match an asset under a Resources folder, or Load returns nothing to
        // instantiate.
        Instantiate(Resources.Load<GameObject>(prefab), pos, Quaternion.identity);
    }
    IEnumerator destruye(float seconds, GameObject g)
    {
        yield return new WaitForSeconds(seconds);
        Destroy(g);
    }
}
