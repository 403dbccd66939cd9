/*
 * Moves the object named BarredoraEspacial forward and destroys anything that enters its trigger
 * or collides with it, printing the object's name first.
 */
using UnityEngine;

[System.Serializable]
public class GarbageCollector : MonoBehaviour {

public static int positionObject;
public static Vector3 positionDos;
public static int positionBarredora;

public void Update () {
	
	positionDos = GameObject.Find("spawnPoint").transform.position;
	positionBarredora = positionObject - 60;
	// Scaling by Time.deltaTime gives 20 units per second along local forward, whatever the frame
	// rate.
	GameObject.Find("BarredoraEspacial").transform.Translate (Vector3.forward * Time.deltaTime * 20);
	
}

public void OnTriggerEnter (Collider other) {
			
			print("objeto destruido por barredora:"+other.gameObject.name+":");
			
			Destroy (other.gameObject);
			
			
}

public void OnCollisionEnter (Collision collision) {
		
			print("objeto destruido por barredora:"+collision.gameObject.name+":");
			
			Destroy (collision.gameObject);
}}
