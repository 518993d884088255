/*
 * Scores a basket. When an object tagged pelota1, pelota2 or pelota3 enters this trigger, puntos
 * grows by points and both Text fields show the new total. An estrella prefab also appears at a
 * fixed position and a coroutine destroys it three seconds later.
 */
using System.Collections;
 using System.Collections.Generic;
 using UnityEngine;

 using UnityEngine.UI;

 public class encesta : MonoBehaviour
 {
 	public int points;
 	public Text texto;

 	public Text texto2;
 	int puntos;


 	// Start is called before the first frame update
 	void Start()
 	{

 	}

 	// Update is called once per frame
 	void Update()
 	{

 	}
     void OnTriggerEnter(Collider other)
 	{
 		if (other.tag == "pelota1" || other.tag == "pelota2" || other.tag == "pelota3")
 		{
 			puntos += points;
 			instancia(3f,"estrella", new Vector3(-0.66f, 2.41f, 11.79f));
 			texto.text = puntos.ToString();
 			texto2.text = texto.text;

 		}
 	}
 	void  instancia(float destroyAt, string prefab, Vector3 pos){
 		// The prefab is loaded by name from Resources on every call.
 		GameObject item = Instantiate(Resources.Load<GameObject>(prefab), pos, Quaternion.identity);
 		StartCoroutine(destruye(destroyAt, item));
 	}
 	IEnumerator destruye (float seconds, GameObject g){
 		yield return new WaitForSeconds(seconds);
 		Destroy (g);
 	}
 }
