/*
 * Turns this object every frame so its forward axis points at the main camera's position.
 */
using System;
using UnityEngine;
[Serializable]
public class AutoLookAtCamera : MonoBehaviour
{

	public void Start () {
	}

	public void Update ()
	{
		transform.LookAt(GameCtrl.MainCamera.transform.position);;
	}
}
