/*
 * An empty marker component that the Conteo scene puts on MainControl's object.
 */
using UnityEngine;
using System;

[Serializable]
public class PlanetaFraccion : MonoBehaviour
{
}
