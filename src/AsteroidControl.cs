/*
 * Scores asteroids hit by fireballs and penalizes the ship on contact, working only through static
 * counters shared with PlaneBehaviour, PlaySound, FuelControl and MainControl. A fireball hit adds
 * to a shared counter. When that counter reaches valorAsteroide, the asteroid gives 10 points,
 * raises the asteroid combo and is replaced by the spawned bullitPrefab.
 */
using UnityEngine;

[System.Serializable]
public class AsteroidControl : MonoBehaviour {
		
public Transform bullitPrefab;
public static int valorAsteroide = 1;
public static int colisiones=0;

public static int combosRealizadosAsteroide;
public int[] comboAsteroideVal = {5,7,10,15,20};
public int[] comboAsteroidePuntos = {20,40,80,160,500};

public static int cuentaAsteroides=0;

public static float contadorColision = 0;

public void OnCollisionEnter(Collision collision) {
	
	string collided = collision.gameObject.tag;
	
	switch (collided){
	
	case "fireBall":
		contadorColision++;
		// contadorColision is static, so hits on different asteroids add to the same count. With
		// valorAsteroide at 1, as InicioVariables sets it, the first hit already clears it.
		if(contadorColision==valorAsteroide){
			contadorColision=0;
			PlaneBehaviour.score+=10;
			PlaneBehaviour.ComboAsteroide++;
			cuentaAsteroides++;
			PlaySound.sonidoNumero =34;

			for(int i=0; i<comboAsteroideVal.Length; i++){
		
				// The bonus applies only when the combo equals a threshold exactly. For example,
				// the 7th asteroid in a row adds 40 on top of the 10 and sets speed to 11.
				if(PlaneBehaviour.ComboAsteroide==comboAsteroideVal[i]){
					PlaneBehaviour.score = PlaneBehaviour.score +comboAsteroidePuntos[i];
					PlaySound.sonidoNumero = 35;
					PlaneBehaviour.speed = 11;
					combosRealizadosAsteroide++;
				}
			}
			Destroy(collision.gameObject);
			Destroy(this.gameObject);
			
	    	Instantiate(bullitPrefab,
	    				transform.position, transform.rotation);
		}		
		// The fireball is destroyed on every hit, also when the asteroid survives.
		Destroy(collision.gameObject);

	break;	

}}

public void OnTriggerEnter (Collider other) {
	
	string collide = other.gameObject.tag;
	colisiones++;
	
	switch (collide){
	
	// Contact with the ship resets the asteroid combo and tipoBala and takes one fuel unit;
	// FuelControl turns fuel at 0 into a lost life.
	case "nave":
		PlaneBehaviour.ComboAsteroide=0;
		PlaneBehaviour.tipoBala =0;
		FuelControl.FUEL -=1;
		PlaySound.sonidoNumero=45;		
	break;	
	
}}}
