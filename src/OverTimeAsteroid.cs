using UnityEngine;

[System.Serializable]
public class OverTimeAsteroid : MonoBehaviour {
	
public void Update () {
// Called every frame, but the object is destroyed 0.2 seconds after the first call.
Destroy(gameObject, 0.2f);//destruye y da tiempo para que se pueda destruir algo mas
}}
