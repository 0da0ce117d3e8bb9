/*
 * Deals damage over time: while enabled, it calls Health.OnDamage with SubValue about once a
 * second, disables itself after SubTime seconds, and turns its particle effect on and off with its
 * enabled state.
 */
using UnityEngine;

[System.Serializable ]
public class DebuffSubBlood : MonoBehaviour
{
	
	public GameObject Effect ;
	[HideInInspector ]
	public float SubTime ;
	[HideInInspector ]
	public float SubValue ;
	private float time ;
	private Health health ;
	private float Timer ;
	
	void  Start (){
		health = gameObject.GetComponent< Health > ();
	}
	
	void  OnEnable (){
		time = Time.time ;
		Timer = Time.time ;
		if (Effect){
			ParticleEmitter [] emitters = Effect.GetComponentsInChildren< ParticleEmitter > ();
			foreach (ParticleEmitter emitter in emitters)
			{
				emitter.emit = true ;
			}
		}
	}
	
	void  OnDisable (){
		if (Effect){
			ParticleEmitter [] emitters = Effect.GetComponentsInChildren< ParticleEmitter > ();
			foreach (ParticleEmitter emitter in emitters)
			{
				emitter.emit = false ;
			}
		}
	}
	
	void  Update (){
		if (!enabled)
			return ;
		if (Time.time - time > SubTime)
			enabled = false ;
		if (Time.time - Timer > 1)
		{
			Timer = Time.time ;
			health.OnDamage(SubValue,Vector3.zero );
		}
	}
}
