/*
 * Draws the end-of-game results window. OnGUI opens the window on each GUI pass. WindowFunction
 * then copies the final counters from PlaneBehaviour, PlanetControl and AsteroidControl into this
 * class's statics. It draws each counter as a label box with its value in a box beside it, and
 * enables one trophy per planet combo.
 */
using UnityEngine;

[System.Serializable]
public class FinalScore : MonoBehaviour {

// esta clase muestra informacion al final de la prueba

public Rect windowRect = new Rect (Screen.width/2-162, 100, 615, 235);

public static float Score;
public static int Aciertos;
public static int Errores;
public static float Asteroides;
public static int ComboPlaneta;
public static int ComboAsteoride;

public GUITexture[] trofeos;
public GUIStyle customGuiStyle;
 
public void Start () {
	// Sets the time scale back to 1 so that time-driven code in this scene runs at normal speed.
	Time.timeScale = 1; 
}
 
public void OnGUI () {

    GUI.color = Color.yellow;
    
	// Assigning the returned rectangle back keeps any change GUI.Window makes to the window's
	// position.
	windowRect = GUI.Window (0, windowRect, WindowFunction, "RESULTADO");

}

public void WindowFunction (int windowID) {
	
	Score = PlaneBehaviour.score;// La variable Score es la que tiene la ultima puntuacion final
	Aciertos = PlanetControl.aciertos;
	Errores = PlanetControl.errores;
	Asteroides = AsteroidControl.cuentaAsteroides;
	ComboPlaneta = PlanetControl.comboPlanetaRealizado;
	ComboAsteoride = AsteroidControl.combosRealizadosAsteroide;

	GUI.Box(new Rect(15,30,170,25), "PUNTOS");
	GUI.Box(new Rect(190,30,65,25), ""+Score);

    GUI.Box(new Rect(15,60,170,25), "ACIERTOS");
	GUI.Box(new Rect(190,60,65,25), ""+Aciertos);

	GUI.Box(new Rect(15,90,170,25), "ERRORES");
	GUI.Box(new Rect(190,90,65,25), ""+Errores);

	GUI.Box(new Rect(15,120,170,25), "ASTEROIDES");
	GUI.Box(new Rect(190,120,65,25), ""+Asteroides);
	
	GUI.Box(new Rect(15,150,170,25), "COMBOS PLANETAS");
	GUI.Box(new Rect(190,150,65,25), ""+ComboPlaneta);
	
	GUI.Box(new Rect(15,180,170,25), "COMBOS ASTEROIDES");
	GUI.Box(new Rect(190,180,65,25), ""+ComboAsteoride);

	// ComboPlaneta must not exceed trofeos.Length. For example, 3 combos enable trofeos[0] to
	// trofeos[2].
	for(int i=0; i<ComboPlaneta; i++){
		trofeos[i].enabled = true;
	}
}}
