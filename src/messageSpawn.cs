/*
 * When an object tagged fireBall hits this spawn point, destroys it and hands the hit to
 * MueveNave.
 */
using System;
using UnityEngine;

[Serializable]
public class messageSpawn : MonoBehaviour
{
	public virtual void Update()
	{
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		string etiqueta = collision.gameObject.tag;
		if (etiqueta == "fireBall")
		{
			Destroy(collision.gameObject);
			// The object's name must parse as a spawn index 0–8, because controlaReactivo reads it
			// with parseInt.
			MueveNave.objectName = gameObject.name;
		}
	}

	public virtual void Main()
	{
	}
}
