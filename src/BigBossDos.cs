/*
 * Holds static choice flags, a boss flag and inspector arrays of objects; its Update has no body.
 */
using UnityEngine;

[System.Serializable]
public class BigBossDos : MonoBehaviour {
	
public static int eleccionCorrecta=2;
public static int eleccionPLanetCtrl=2;

public static bool BigBossEnabled = false;

public GameObject[] malosos;
public GameObject[] fracciones;
public GameObject[] malasFracciones;

public void Update () {
}}
