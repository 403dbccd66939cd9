using UnityEngine;

[System.Serializable]
public class PlanetControl : MonoBehaviour {

public static int puntosDefault = 50;
public static int aciertos;
public static int errores;
public static int comboPlanetaRealizado;

/// <summary>
/// The ship picks this planet: a right one scores and fills the combo bar, and six in a row make a
/// planet combo; a wrong one breaks the streak.
/// </summary>
public void OnTriggerEnter (Collider other) {

	if(other.gameObject.tag != "nave")return;

	bool correcto;
	if(GetComponent(typeof(PlanetaFraccionOpB)) != null)correcto = PlanetaFraccionOpB.valor;
	else correcto = PlanetaFraccionOp.valor;

	if(correcto){
		aciertos++;
		PlaneBehaviour.score += puntosDefault;
		CmboControl.CMBO++;
		MainControl.eleccionPLanetCtrl = 1;
		if(CmboControl.CMBO == 6){
			comboPlanetaRealizado++;
			CmboControl.CMBO = 0;
		}
	}else{
		errores++;
		CmboControl.CMBO = 0;
		MainControl.eleccionPLanetCtrl = 0;
	}
}}
