/*
 * Ties Health.invincible and the model to this component's enabled state, and turns itself off 5
 * seconds after each enable.
 */
using UnityEngine;

[System.Serializable]
public class Invincible5Seconds : MonoBehaviour
{
	public GameObject model;
	private float time;	
	private Health health;

	public void Start ()
	{		
		health = this.gameObject.GetComponent<Health>();		
		// OnEnable runs before Start while health is still null; this disable then clears
		// invincibility and hides the model.
		this.enabled = false;					
	}
	public void OnEnable()
	{		
		time = Time.time;
		if(health)
		{		
			health.invincible = true;	
			model.SetActive(true);
		}
	}	
	public void OnDisable()
	{
		if(health)
		{		
			health.invincible = false;	
			model.SetActive(false);
		}
	}
	
	public void Update()
	{
		if(!this.enabled)
		{
			return ;
		}
		if((Time.time-time) > 5.0f)
		{			
			this.enabled = false;		
		}
	}
}
