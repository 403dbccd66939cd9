/*
 * Shows the remaining fuel with one of six textures and turns empty fuel into a lost life. Update
 * reads the static FUEL each frame. At 0 it takes a life and refills to 5, or, with no lives left,
 * shows the empty texture, plays sound 36 and zeroes TimerControl.startTime.
 */
using UnityEngine;

[System.Serializable]
public class FuelControl : MonoBehaviour {
	
    public Texture2D fuel1;
    public Texture2D fuel2;
    public Texture2D fuel3;
    public Texture2D fuel4;
    public Texture2D fuel5;
    public Texture2D fuel0;

	
	public static int FUEL;
 
public void Start () {

	FUEL = 5;	

}
 
public void Update () {

	switch (FUEL){
			
			case 5:
				guiTexture.texture= fuel5;
			break;
			case 4:
				guiTexture.texture= fuel4;
			break;
			case 3:
				guiTexture.texture= fuel3;
			break;
			case 2:
				guiTexture.texture= fuel2;
			break;
			case 1:
				guiTexture.texture= fuel1;
			break;
			case 0:
				if(HealthControl.LIVES == 0){
			
				guiTexture.texture = fuel0;
					
				PlaySound.sonidoNumero = 36;
				TimerControl.startTime =0;
				
				}else{
				
				HealthControl.LIVES-=1;
				FUEL = 5;
				}
			break;
		}
	}}
