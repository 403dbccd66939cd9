/*
 * Attaches empty OnGUI and Main hooks to its object and does nothing else.
 */
using System;
using UnityEngine;

[Serializable]
public class LetreroPuntaje : MonoBehaviour
{
	public virtual void OnGUI()
	{
	}

	public virtual void Main()
	{
	}
}
