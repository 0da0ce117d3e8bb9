/*
 * Slows a unit to a fraction of its speed for a set time, using a FreeMovementMotor or, failing
 * that, a NavMeshAgent. Awake stores the unslowed speed, OnEnable scales it by percentMove and
 * starts the clock, Update disables the component once StopTime passes, and OnDisable restores the
 * stored speed. Both enable and disable check for a running DebuffDontMove on the same object.
 */
using UnityEngine;

[System.Serializable ]
public class DebuffSlowMove : MonoBehaviour
{
	
	public GameObject Effect ;
	[HideInInspector ]
	public float StopTime ;
	[HideInInspector ]
	public float percentMove ;
	private float time ;
	private float speed ;
	private FreeMovementMotor motor ;
	private NavMeshAgent Agent ;
	
	void  Awake (){
		motor = gameObject.GetComponent<FreeMovementMotor>();
		if (!motor)
		{
			Agent = gameObject.GetComponent<NavMeshAgent>();
			speed = Agent.speed ;
		}
		else
			speed = motor.walkingSpeed ;
	}
	
	/// <summary>
	/// Awake has found the motor or Agent and read the unslowed speed, so a first enable slows too.
	/// </summary>
	void  OnEnable (){
		if (Effect){
			ParticleEmitter [] emitters = Effect.GetComponentsInChildren< ParticleEmitter > ();
			foreach (ParticleEmitter emitter in emitters)
			{
				emitter.emit = true ;
			}
		}
		time = Time.time ;
		// A stun that is still running keeps the unit still.
		DebuffDontMove stun = GetComponent<DebuffDontMove>();
		// For example, speed 6 and percentMove 0.5 give 3, but an enabled stun gives 0.
		float keep = (stun && stun.enabled) ? 0 : percentMove;
		if (motor)
		{
			motor.walkingSpeed = speed * keep ;
		}
		else if (Agent)
		{
			Agent.speed = speed * keep ;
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
		DebuffDontMove stun = GetComponent<DebuffDontMove>();
		// Keeps speed at 0 while a stun still runs, so ending the slow does not end the stun
		// early.
		float keep = (stun && stun.enabled) ? 0 : 1;
		if (motor)
			motor.walkingSpeed = speed * keep ;
		else if (Agent)
			Agent.speed = speed * keep ;
	}
	
	void  Update (){
		if (!enabled)
			return ;
		if (Time.
		time - time > StopTime)
			enabled = false ;
	}
}
