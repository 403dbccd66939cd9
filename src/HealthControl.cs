/*
 * Shows the remaining lives on the GUITexture, choosing one of five textures from the static LIVES
 * each frame. Start sets two lives. Values above 4 or below 0 match no case and leave the last
 * texture in place.
 */
using UnityEngine;

[System.Serializable]
public class HealthControl : MonoBehaviour {
	
	// barra que muestra la cantidad de vidas restantes

	public Texture2D health0;
    public Texture2D health1;
    public Texture2D health2;
    public Texture2D health3;
    public Texture2D health4;

	public static int LIVES;
 
public void Start () {
	
	LIVES = 2;
	guiTexture.texture = health2;

}

public void Update () {

	switch (LIVES){
			
			case 4:
				guiTexture.texture= health4;
			break;
			case 3:
				guiTexture.texture= health3;
			break;
			case 2:
				guiTexture.texture= health2;
			break;
			case 1:
				guiTexture.texture= health1;
			break;
			case 0:
				guiTexture.texture = health0;
			break;
		}
	}}
