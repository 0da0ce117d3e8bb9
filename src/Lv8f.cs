/*
 * OnDied hides SorLight and destroys this object.
 */
using System;
using UnityEngine;

[Serializable]
public class Lv8f : MonoBehaviour
{
	public GameObject SorLight;
	public void OnDied()
	{
		SorLight.SetActive(false);
		DestroyObject(gameObject);
	}
}
