/*
 * On every GUI pass, finds the object named textoUsuario and sets its GUIText to a welcome line
 * with inicioDB.nombreJugador, so that object must exist in the scene.
 */
using System;
using UnityEngine;

[Serializable]
public class LetreroUsuario : MonoBehaviour
{
	public virtual void OnGUI()
	{
		GameObject textoUsuario = GameObject.Find("textoUsuario");
		textoUsuario.guiText.text = "Bienvenido: \n" + inicioDB.nombreJugador;
	}

	public virtual void Main()
	{
	}
}
