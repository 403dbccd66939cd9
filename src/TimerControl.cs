using UnityEngine;

[System.Serializable]
public class TimerControl : MonoBehaviour {

// segundos de la ronda, contados desde la carga del nivel
public static float startTime = 90;
public static float timeRemaining;
public static float referEmisionNave = 80;
public static bool seGeneroNaveDorada;
public static int tiempoAdicional;
public static bool tomoReloj;

/// <summary>
/// Counts the round down; at zero the game ends and the results scene loads.
/// </summary>
public void Update () {

	timeRemaining = startTime - Time.timeSinceLevelLoad;
	if(timeRemaining <= 0){
		timeRemaining = 0;
		Application.LoadLevel("Resultado");
	}
}

/// <summary>
/// On the clock prefab: the ship takes the clock, which opens the boss round when the time runs low.
/// </summary>
public void OnTriggerEnter (Collider other) {

	if(other.gameObject.tag == "nave"){
		tomoReloj = true;
		Destroy(this.gameObject);
	}
}}
