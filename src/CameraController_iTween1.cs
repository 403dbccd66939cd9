/*
 * Exposes a target Transform in the inspector; its Update has no body.
 */
using UnityEngine;

[System.Serializable]
public class CameraController_iTween1 : MonoBehaviour {
	
	public Transform target;

public void Update () {}}
