/*
 * MainItem holds four integer counters starting at zero. Regenerate10Seconds caches its Health and
 * that Health's regenerateSpeed in Start, then disables itself. Each later enable sets
 * regeneration to 20, enables Health and shows model. Update switches the component off after more
 * than 10 seconds, and OnDisable restores the cached speed and hides model.
 */
using UnityEngine;

[System.Serializable]
public class MainItem : MonoBehaviour
{
	public int TwentyPerHp = 0;
	public int TwentyPerSpeed = 0;
	public int AutoReLive = 0;
	public int Money = 0;
}

/// <summary>
/// Regenerate 10 seconds.
/// </summary>
[System.Serializable]
public class Regenerate10Seconds : MonoBehaviour
{
	public GameObject model;

	private float time;
	private Health health;
	private float regenerateSpeed;

	public virtual void Start()
	{
		health = gameObject.GetComponent<Health>();
		regenerateSpeed = health.regenerateSpeed;
		enabled = false;
	}
	
	public virtual void OnEnable()
	{
		time = Time.time;
		// Unity calls OnEnable before Start on first activation, so health is still null then and
		// this block is skipped.
		if (health)
		{
			health.regenerateSpeed = 20;
			health.enabled = true;
			model.SetActive(true);
		}
	}
	
	public virtual void OnDisable()
	{
		if (health)
		{
			health.regenerateSpeed = regenerateSpeed;
			model.SetActive(false);
		}
	}
	
	public virtual void Update()
	{
		if (!enabled)
			return;
		
		if (Time.time - time > 10)
			enabled = false;
	}
}
