/*
 * Spins its object about the z axis at 20 degrees per second, in the negative direction, while
 * MueveNave.BigBossEnabled is set.
 */
using System;
using UnityEngine;

[Serializable]
public class ValorUnMedio : MonoBehaviour
{
	public static int VALOR;

	public virtual void Update()
	{
		if (MueveNave.BigBossEnabled)
		{
			transform.Rotate(0f, 0f, Time.deltaTime * -20f);
		}
	}

	public virtual void Main()
	{
	}
}
