/*
 * Draws a brief flickering electric arc, with a zap sound, from the parent's position to the
 * sibling Bullet's mLaserPoint. Update starts DoElectricArc every frame, but a running arc keeps
 * electricArc enabled, so overlapping starts exit at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class BulletLight : MonoBehaviour
{
	public LineRenderer electricArc;
	public AudioClip zapSound;
	
	private AudioSource audioSource;
	private Vector3 zapNoise = Vector3.zero;
	private float rechargeTimer = 1.0f;

	private Transform parent;
	private Bullet bullet;
	//use this for start
	public virtual void Start()
	{
		audioSource = GetComponent<AudioSource>();
		
		bullet = GetComponent<Bullet>();
		parent = transform.parent;
	}
	
	//update is called once per frame
	public	virtual void Update()
	{
		zapNoise = new Vector3(Random.Range(-1.0f, 1.0f), 0, Random.Range(-1.0f, 1.0f)) * 0.5f;
		StartCoroutine(DoElectricArc());
	}
	
	
	public virtual IEnumerator DoElectricArc()
	{
		// An enabled arc means a zap is in progress, and this guard limits zaps to one at a time.
		if (electricArc.enabled)
			yield break;
		
		audioSource.clip = zapSound;
		audioSource.Play();
		
		electricArc.enabled = true;
		
		// randomize the direction of zap arcing
		zapNoise = transform.rotation * zapNoise;
		
		// Each zap lasts 0.1 s. Both ends are refreshed every frame, so the arc follows moving
		// endpoints.
		float stopTime = Time.time + 0.1f;
		while (Time.time < stopTime)
		{
			electricArc.SetPosition(0,parent.position);
 			electricArc.SetPosition(1, bullet.mLaserPoint);
			// Writing sharedMaterial changes the offset for every renderer that uses that
			// material.
			electricArc.renderer.sharedMaterial.mainTextureOffset = new Vector2(Random.value, electricArc.renderer.sharedMaterial.mainTextureOffset.y);
			yield return null;
		}
		electricArc.enabled = false;
	}
	
}
