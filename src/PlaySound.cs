using UnityEngine;

[System.Serializable]
public class PlaySound : MonoBehaviour {

public AudioClip[] sonidos;
// numero del sonido por tocar; 0 es ninguno
public static int sonidoNumero;

public void Update () {

	if(sonidoNumero != 0){
		audio.PlayOneShot(sonidos[sonidoNumero]);
		sonidoNumero = 0;
	}
}}
