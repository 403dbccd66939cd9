/*
 * Makes a gold ship that destroys fireballs hitting it. When the player's ship touches its
 * trigger, it adds one life, plays sound 43 and removes itself.
 */
using UnityEngine;

[System.Serializable]
public class GoldPlaneControl : MonoBehaviour {
	
public void OnCollisionEnter(Collision collision) {
	
	string collided = collision.gameObject.tag;
	
	switch (collided){
	
	case "fireBall":
		Destroy(collision.gameObject);
	break;	

}}

public void OnTriggerEnter (Collider other) {
	
	string collide = other.gameObject.tag;
	
	switch (collide){
	
	case "nave":
		PlaySound.sonidoNumero = 43;
		HealthControl.LIVES +=1;
		Destroy(this.gameObject);
	break;	
	
}}}
