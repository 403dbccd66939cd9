using UnityEngine;

[System.Serializable]
public class OverTimeKillAsteroid_ : MonoBehaviour {
	
	/*
	 *Esta clase ha sido creada para reemplaar la clase OverTimeKillAsteroid
	 *que no es necesaria, elimina segun una duracion de tiempo el personaje enviado
	 */

public void Update () {
	
	// Removes the object after 15 seconds unless the boss phase is active.
	if(!MueveNave.BigBossEnabled)Destroy(this.gameObject, 15);
	}
}
