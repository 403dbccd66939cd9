/*
 * Drives level generation. Unless MueveNave.BigBossEnabled is set, each Update reads the z of
 * spawnPoint and, while time remains, lets segunNivel spawn objects at more negative z. For level
 * 1, generaPlaneta picks a row of arregloReactivos1, shows its hint, and spawns two planets and
 * one enemy, plus an asteroid every few pairs. It then waits until spawnPoint passes the far
 * planet before allowing a new pair. Most state is static and shared with TimerControl, MueveNave
 * and PlaneBehaviour, and Start resets all of it through InicioVariables.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainControl : MonoBehaviour {

public GameObject[] prefabPersonajesMalos;
public GameObject[] prefabMeteor;
public GameObject prefabNaveDorada;
public GameObject prefabTimer;

public GameObject[] prefabPlanetFracOp;
public GameObject[] prefabPlanetFracOpB;

public AsteroidControl asteroidClass;
public TimerControl timerClass;

public Texture2D[] complementoMuestra;
public Texture2D[] complementoRespuestaOk;
/// <summary>
/// z of the second planet of the current pair; verificaFaltaDePlanetas compares spawnPoint against
/// it.
/// </summary>
public static int posicionPlanetaLejano;


/// <summary>
/// cambioToma1 sets this to 1. Level 1 spawns objects, level 0 starts the boss phase, and other
/// values do nothing. cuentaPlaneta indexes porcentajeEnemigos with NIVEL-1.
/// </summary>
public static int NIVEL;
public static int eleccionCorrecta=2;
public static int eleccionPLanetCtrl=2;
/// <summary>
/// Truncated z of spawnPoint, rewritten each Update. Each generator call then moves it further
/// negative, so objects spawned in the same frame are spaced apart.
/// </summary>
public static int positionObject;
public static int varCuentaPlaneta = 0;
public static int rngXmin = -12;
public static int rngXmax = -28;
public static int rngYmin = 5;
public static int rngYmax = 25;
/// <summary>
/// True while a planet pair is out. It blocks generaPlaneta until verificaFaltaDePlanetas clears
/// it.
/// </summary>
public static bool eligioPlaneta = false;
public static string muestraMision=""; 
public static int rangoMinimo = 0;
/// <summary>
/// Random.Range with ints excludes the maximum, so 0 to 30 picks any of the 30 rows of
/// arregloReactivos1.
/// </summary>
public static int rangoMaximo = 30;

/// <summary>
/// Planet pairs per asteroid for levels 1 to 5; at level 1 every second pair brings an asteroid.
/// </summary>
public int[] porcentajeEnemigos = {2,6,8,10,15};


/// <summary>
/// generaPlaneta reads only columns 3 and 4, parsed as ints. Column 3 picks the hint in
/// muestraGrafico and a prefabPlanetFracOpB prefab; column 4 picks a prefabPlanetFracOp prefab,
/// each at value minus 2. The largest value, 18, gives index 16, so both prefab arrays need at
/// least 17 entries.
/// </summary>
public string[][] arregloReactivos1 = {new string[]{"1/2","1/2","1/1","2","12"},
								new string[]{"1/4","3/4","1/2","18","2"},
								new string[]{"1/2","1/2","2/1","2","13"},
								new string[]{"1/2","1/2","2/2","2","14"},
								new string[]{"1/4","3/4","1/2","18","2"},
								new string[]{"2/4","2/4","1/3","16","3"},
								new string[]{"1/2","1/2","3/2","2","17"},
								new string[]{"3/4","1/4","1/3","4","3"},
								new string[]{"1/4","3/4","3/2","18","17"},
								new string[]{"2/4","2/4","1/4","16","4"},
								new string[]{"3/4","1/4","2/4","4","16"},
								new string[]{"1/2","1/2","0/2","2","10"},
								new string[]{"1/2","1/2","2/2","2","12"},
								new string[]{"1/4","3/4","0/4","18","11"},
								new string[]{"1/4","3/4","1/4","18","4"},
								new string[]{"3/4","1/4","2/3","4","15"},
								new string[]{"1/2","1/2","1/4","2","4"},
								new string[]{"1/2","1/2","1/3","2","3"},
								new string[]{"1/4","3/4","1/4","18","4"},
								new string[]{"1/2","1/2","1/4","2","4"},
								new string[]{"2/4","2/4","1/3","16","3"},
								new string[]{"1/4","3/4","2/4","18","16"},
								new string[]{"1/2","2/4","2/3","9","15"},
								new string[]{"2/4","2/4","2/2","16","14"},
								new string[]{"3/4","1/4","2/3","4","15"},
								new string[]{"1/4","3/4","1/4","18","4"},
								new string[]{"2/4","2/4","1/4","16","4"},
								new string[]{"1/2","1/2","3/4","2","18"},
								new string[]{"1/2","2/4","2/3","9","15"},
								new string[]{"2/4","1/2","1/3","8","3"}
								};
 
	
/// <summary>
/// Sets the messages texture from the column-3 value and stores in eleccionCorrecta the answer slot
/// used later. Values 2 or 9 give slot 0 with complementoMuestra[0]. Values 4, 16, 8 or 18 give
/// slot 1 with hints 1 to 3. Any other value keeps the old texture and still gives 1.
/// </summary>
public void muestraGrafico(int elegido){
			
		GameObject mensaje = GameObject.Find("messages");
		 
			
			if(elegido==2 || elegido==9){// 1/2
				mensaje.guiTexture.texture= complementoMuestra[0];
				eleccionCorrecta=0; //otro los falsos
			}else{
	
				if(elegido==4){
					mensaje.guiTexture.texture = complementoMuestra[1];
				}
				else if(elegido==16 || elegido==8){
					mensaje.guiTexture.texture= complementoMuestra[2];
				}else if(elegido==18){//3/4
				mensaje.guiTexture.texture= complementoMuestra[3];
				}
				eleccionCorrecta=1;//el correcto
			
				
			}	
					// At 2, verificaResultado takes neither branch.
					eleccionPLanetCtrl=2;

}
	
/// <summary>
/// With eleccionPLanetCtrl at 1, shows complementoRespuestaOk[eleccionCorrecta]. At 0, it shows
/// entries 5 and 2, then entry 3 after 0.15 s. In every case, both message objects end on entry 4
/// after a further 0.15 s.
/// </summary>
public IEnumerator verificaResultado(){

	GameObject messages2 = GameObject.Find("messages2");
	GameObject messages3 = GameObject.Find("messages3");
		
	
	if(eleccionPLanetCtrl == 1){
		
		messages3.guiTexture.texture = complementoRespuestaOk[eleccionCorrecta];
		
	}else if(eleccionPLanetCtrl == 0){
		
		messages2.guiTexture.texture = complementoRespuestaOk[5];
		messages3.guiTexture.texture = complementoRespuestaOk[2];
		yield return new WaitForSeconds(0.15f);
		messages3.guiTexture.texture = complementoRespuestaOk[3];
	}
	yield return new WaitForSeconds(0.15f);
	messages2.guiTexture.texture = complementoRespuestaOk[4];
	messages3.guiTexture.texture = complementoRespuestaOk[4];
}

public void OnGUI(){
	
	int randNumero = Random.Range(rangoMinimo , rangoMaximo);
	
	// Finds textMessages by name on every GUI event and copies muestraMision into it.
	GameObject label = GameObject.Find("textMessages");
	label.guiText.text = muestraMision;
	
}


public void Start () {
	
	InicioVariables();

}

public void Update () {

	
	// While the boss phase is on, no spawning happens.
	if(MueveNave.BigBossEnabled){
						
	}else{
		// The cast truncates toward zero, so a z of -345.7 becomes -345.
		positionObject = (int)(GameObject.Find("spawnPoint").transform.position.z);
		controlaReactivo();
	}
}

public void controlaReactivo(){
	
	// When timeRemaining equals 0, the application quits; Application.Quit has no effect in the
	// editor.
	if(TimerControl.timeRemaining != 0)segunNivel();else muestraTimeOver();
}

public void muestraTimeOver(){
	
	Application.Quit();
}

/// <summary>
/// When the count equals the level's entry, an asteroid is spawned and the count restarts at 0.
/// </summary>
public void cuentaPlaneta(){

		varCuentaPlaneta += 1;

		if(varCuentaPlaneta == porcentajeEnemigos[NIVEL-1]){
			generaAsteroide();
			varCuentaPlaneta = 0;
		}
}

public void generaPlaneta(){

	if(!eligioPlaneta){
		
		int posicionSegundoPlaneta =0;
		int randNumero = Random.Range(rangoMinimo , rangoMaximo);

		// Removes one leftover planet tagged planetaElimina before the new pair appears.
		eliminaPlaneta();
	
		// This may call generaAsteroide, which first moves positionObject back by 150.
		cuentaPlaneta();
	
		positionObject = positionObject -190;
		
		// Example: a spawnPoint z of -100 with no asteroid puts the first planet at -290 and the
		// second at -200. With an asteroid, they go to -440 and -350.
		posicionSegundoPlaneta +=  (positionObject +90);
		
		Vector3 spawnPoint = new Vector3 (Random.Range(rngXmin, rngXmax),Random.Range(rngYmin, rngYmax), positionObject);
		PlanetaFraccion respawn1 = (PlanetaFraccion)gameObject.GetComponent(typeof(PlanetaFraccion));
		PlanetaEntero respawn2 = (PlanetaEntero)gameObject.GetComponent(typeof(PlanetaEntero));	
		PlanetaFraccionOp respawn3 = (PlanetaFraccionOp)gameObject.GetComponent(typeof(PlanetaFraccionOp));
		PlanetaFraccionOpB respawn4 = (PlanetaFraccionOpB)gameObject.GetComponent(typeof(PlanetaFraccionOpB));

		// The coroutine runs up to its first yield right here, before muestraGrafico resets the
		// flags, so it reflects the previous pair.
		StartCoroutine(verificaResultado());
		
		 // int.Parse throws on any entry that is not a plain integer.
		 muestraGrafico(int.Parse(arregloReactivos1[randNumero][3]));//toma el valor correspondiente al grafico
			
			// Rows 0 to 29 map to sound numbers 1 to 30.
			PlaySound.sonidoNumero = (randNumero+1);
		
			// Random.Range(0,2) returns 0 or 1, so both orders are equally likely. With 1, the
			// column-3 planet goes at positionObject and the column-4 planet at the second
			// position; with 0, the two swap.
			int impar = Random.Range(0,2);
		
			if(impar == 1){
		
				
				Instantiate(prefabPlanetFracOpB[int.Parse(arregloReactivos1[randNumero][3])-2], spawnPoint, Quaternion.identity);
				PlanetaFraccionOpB.guardaValor(true);
			
				spawnPoint = new Vector3 (Random.Range(rngXmin, rngXmax),Random.Range(rngYmin, rngYmax), posicionSegundoPlaneta);
				Instantiate(prefabPlanetFracOp[int.Parse(arregloReactivos1[randNumero][4])-2], spawnPoint, Quaternion.identity);
				PlanetaFraccionOp.guardaValor(false);
			}else{
				Instantiate(prefabPlanetFracOp[int.Parse(arregloReactivos1[randNumero][4])-2], spawnPoint, Quaternion.identity);
				PlanetaFraccionOp.guardaValor(false);
			
				spawnPoint = new Vector3 (Random.Range(rngXmin, rngXmax),Random.Range(rngYmin, rngYmax), posicionSegundoPlaneta);
				Instantiate(prefabPlanetFracOpB[int.Parse(arregloReactivos1[randNumero][3])-2], spawnPoint, Quaternion.identity);
				PlanetaFraccionOpB.guardaValor(true);
				
				
			}
		
			posicionPlanetaLejano = posicionSegundoPlaneta;
			
			generaPersonajesMalos();

			eligioPlaneta = true;
			
	}else{
		// Once a pair exists, each call only checks whether it has been passed.
		verificaFaltaDePlanetas();
	}

}

public void verificaFaltaDePlanetas(){
	
	// Example: with the far planet at -200 and spawnPoint at -292, -201 is below -200, so the pair
	// is cleared and the next Update spawns a new one.
	if(positionObject+91 < posicionPlanetaLejano && eligioPlaneta){
		
		eliminaPlaneta();
		eligioPlaneta = false;
		
	}
	
}

public void eliminaPlaneta(){
	
	GameObject planeta;
	// FindWithTag returns just one object, so only one planet is removed per call.
	planeta = GameObject.FindWithTag("planetaElimina");
	Destroy(planeta);
}

/// <summary>
/// Every generator moves positionObject back by its own step (asteroid 150, gold ship 170, enemy
/// 120, clock 180) and spawns at a random x and y.
/// </summary>
public void generaAsteroide(){

	positionObject = positionObject + -150;
	
	int selecEnemy =Random.Range(0 , prefabMeteor.Length);
	Vector3 spawnPoint = new Vector3 (Random.Range(rngXmin, rngXmax),Random.Range(rngYmin, rngYmax), positionObject);
		
	Instantiate(prefabMeteor[selecEnemy], spawnPoint, Quaternion.identity);

}

public void generaNaveDorada(){

	positionObject = positionObject + -170;
		
	Vector3 spawnPoint = new Vector3 (Random.Range(rngXmin, rngXmax),Random.Range(rngYmin, rngYmax), positionObject);
		
	Instantiate(prefabNaveDorada, spawnPoint, Quaternion.identity);
	// This flag keeps segunNivel from spawning another gold ship until InicioVariables clears it.
	TimerControl.seGeneroNaveDorada = true;
}
public void generaPersonajesMalos(){

	positionObject = positionObject + -120;
	
	int selecEnemy =Random.Range(0 , prefabPersonajesMalos.Length);
	
	Vector3 spawnPoint = new Vector3 (Random.Range(rngXmin, rngXmax),Random.Range(rngYmin, rngYmax), positionObject);
		
	Instantiate(prefabPersonajesMalos[selecEnemy], spawnPoint, Quaternion.identity);

}

public void generaReloj(){

	positionObject = positionObject + -180;
		
	Vector3 spawnPoint = new Vector3 (Random.Range(rngXmin, rngXmax),Random.Range(rngYmin, rngYmax), positionObject);
		
	Instantiate(prefabTimer, spawnPoint, Quaternion.identity);
	// Setting 1 keeps segunNivel from spawning a second clock.
	TimerControl.tiempoAdicional = 1;
}

	
public void segunNivel(){

switch(NIVEL){

case 1:

	generaPlaneta();
	
	// A clock appears only with under 20 seconds left, no clock spawned yet and a planet combo
	// above 0.
	if(TimerControl.timeRemaining < 20 && TimerControl.tiempoAdicional == 0 && CmboControl.CMBO != 0){generaReloj();};
	
	if(TimerControl.referEmisionNave <= TimerControl.timeRemaining && ! TimerControl.seGeneroNaveDorada)generaNaveDorada();
	

	// With under 3 seconds left and the clock taken, the boss phase starts. Because Update then
	// stops calling here, the 1200 is added only once.
	if(TimerControl.timeRemaining<3 && TimerControl.tomoReloj){
		
		MueveNave.BigBossEnabled =true;
	    TimerControl.startTime += 1200;
	}
	
break;

case 0:
	
	// Level 0 goes straight to the boss phase, and the same single addition to startTime applies.
	MueveNave.BigBossEnabled =true;
	
    TimerControl.startTime += 1200;
	
break;

}}

/// <summary>
/// FuelControl and HealthControl set FUEL and LIVES again in their own Start, so the values that
/// hold depend on which Start runs last. FUEL left at 0 makes FuelControl.Update take a life.
/// </summary>
public static void InicioVariables(){

// controles del nucleo de comportamiento
	MueveNave.terminaJuego2 = false;
	MueveNave.BigBossEnabled = false;
	MueveNave.inhibeGenerador=false;
	MueveNave.nextNumber =0;
	MueveNave.unidadesRealizadas=0;
	TimerControl.seGeneroNaveDorada=false;
	TimerControl.tiempoAdicional=0;
	TimerControl.tomoReloj=false;
	// asteroide
	AsteroidControl.colisiones=0;
	AsteroidControl.combosRealizadosAsteroide=0;
	// At 1, every asteroid falls on its first fireball.
	AsteroidControl.valorAsteroide=1;
	AsteroidControl.cuentaAsteroides=0;
	AsteroidControl.contadorColision=0;
	// planetas
	posicionPlanetaLejano=0;
	varCuentaPlaneta = 0;
	eligioPlaneta=false;
	muestraMision="";
	rangoMinimo = 0;
	rangoMaximo = 30;
	eleccionCorrecta=2;
	eleccionPLanetCtrl=2;
	// controles de la nave
	FuelControl.FUEL =0;
	HealthControl.LIVES =1;
	PlaneBehaviour.speed = 13;
	PlaneBehaviour.score =0;
	PlaneBehaviour.Nivel =0;
	PlaneBehaviour.tipoBala= 0;
	PlaneBehaviour.ComboPlaneta =0;
	PlaneBehaviour.ComboAsteroide =0;
	PlanetControl.puntosDefault = 50;
	PlanetControl.aciertos = 0;
	PlanetControl.errores = 0;
	PlanetControl.comboPlanetaRealizado = 0;
	//sonido de inicio
	PlaySound.sonidoNumero = 44;
	CmboControl.CMBO=0;
}}
