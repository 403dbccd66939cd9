/*
 * Shows the planet combo on the GUITexture. Each frame, Update picks one of seven textures from
 * the static CMBO, which other classes write. Start resets CMBO to 0 and shows the first texture.
 */
using UnityEngine;

[System.Serializable]
public class CmboControl : MonoBehaviour {

	public Texture2D cmboPlaneta0;
	public Texture2D cmboPlaneta1;
	public Texture2D cmboPlaneta2;
	public Texture2D cmboPlaneta3;
	public Texture2D cmboPlaneta4;
	public Texture2D cmboPlaneta5;
	public Texture2D cmboPlaneta6;
	
	public static int CMBO;

	public void Start () {
		CMBO = 0;
		guiTexture.texture = cmboPlaneta0;
	}
	
	public void Update () {

		// Values outside 0 to 6 match no case, so the texture shown last stays.
		switch (CMBO){

			case 6:
				guiTexture.texture= cmboPlaneta6;
			break;
			case 5:
				guiTexture.texture= cmboPlaneta5;
			break;
			case 4:
				guiTexture.texture= cmboPlaneta4;
			break;
			case 3:
				guiTexture.texture= cmboPlaneta3;
			break;
			case 2:
				guiTexture.texture= cmboPlaneta2;
			break;
			case 1:
				guiTexture.texture= cmboPlaneta1;
			break;
			case 0:
				guiTexture.texture = cmboPlaneta0;
			break;
}}}
