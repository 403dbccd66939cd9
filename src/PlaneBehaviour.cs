using UnityEngine;

[System.Serializable]
public class PlaneBehaviour : MonoBehaviour {

public static int score;
public static int speed = 13;
public static int Nivel;
public static int tipoBala;
public static int ComboPlaneta;
public static int ComboAsteroide;

/// <summary>
/// Flies the ship toward -z at speed units a second, where MainControl places what lies ahead; the
/// spawn point, a child of the ship, rides along.
/// </summary>
public void Update () {
	transform.Translate(Vector3.forward * Time.deltaTime * -speed);
}}
