/*
 * Holds the gun index the detail panel shows. StoreGunIndex writes it, and the panel's labels and
 * buttons read it.
 */
using UnityEngine;

[System.Serializable]
public class WeaponDetail : MonoBehaviour {
	[HideInInspector]
	public int index;
}
