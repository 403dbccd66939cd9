/*
 * Waits tiempo seconds, 12 unless the inspector sets another value, then loads the Conteo scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class cambioToma2 : MonoBehaviour {
	
	public int tiempo;
	public string myLevel;
	
	public cambioToma2(){
			tiempo = 12;
			}
	
public IEnumerator Start () {
 	
	yield return new WaitForSeconds(tiempo);
    Application.LoadLevel("Conteo");	

}}
