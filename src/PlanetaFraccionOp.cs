using UnityEngine;

[System.Serializable]
public class PlanetaFraccionOp : MonoBehaviour {

// si este tipo de planeta es la respuesta correcta
public static bool valor;

public static void guardaValor(bool correcto){
	valor = correcto;
}}
