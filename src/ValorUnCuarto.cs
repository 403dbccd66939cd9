/*
 * Spins its object about the z axis at 20 degrees per second, in the positive direction, while
 * MueveNave.BigBossEnabled is set.
 */
using System;
using UnityEngine;

[Serializable]
public class ValorUnCuarto : MonoBehaviour
{
	public static int VALOR = 3;

	public virtual void Update()
	{
		if (MueveNave.BigBossEnabled)
		{
			transform.Rotate(0f, 0f, Time.deltaTime * 20f);
		}
	}

	public virtual void Main()
	{
	}
}
