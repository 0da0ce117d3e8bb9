/*
 * Holds per-shot damage, range and an arc end point, which sibling bullet components read from the
 * same object.
 */
using UnityEngine;

[System.Serializable]
public class Bullet : MonoBehaviour {
	[HideInInspector]
	public float mDamage;
	[HideInInspector]
	public float mDistance;
	[HideInInspector]
	public Vector3 mLaserPoint;

	public void Start () {
	}

	public Bullet()
	{
		mLaserPoint = Vector3.zero;

	}
	// Update is called once per frame
	public void Update () {
		
	}
}
