/*
 * Sets MainControl.NIVEL to 1, waits tiempo seconds, then loads the TomaDOS scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class cambioToma1 : MonoBehaviour {

    public int tiempo;
    public string myLevel;
    
    /// <summary>
    /// A value saved in the inspector replaces this default of 3 when Unity loads the component.
    /// </summary>
    public cambioToma1(){
            
            tiempo=3;
            
            }
    
/// <summary>
/// Unity runs a Start that returns IEnumerator as a coroutine, so the wait does not block frames.
/// </summary>
public IEnumerator Start () {

		MainControl.NIVEL = 1;
    	
 		yield return new WaitForSeconds(tiempo);
   		Application.LoadLevel("TomaDOS");	

}}
