using UnityEngine;

[System.Serializable ]
public class DebuffDontMove : MonoBehaviour
{
	
	public GameObject Effect ;
	[HideInInspector ]
	public float StopTime ;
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
	/// Awake has found the motor or Agent and read the unslowed speed, so a first enable stops too.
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
		if (motor)
		{
			motor.walkingSpeed = 0 ;
		}
		else if (Agent)
		{
			Agent.speed = 0 ;
		}
	}
	
	void  OnDisable (){
		if (Effect){
			ParticleEmitter [] emitters = Effect.GetComponentsInChildren< ParticleEmitter > ();
			foreach (ParticleEmitter emitter in emitters)
			{
				emitter.emit = false;
			}
		}
		// A slow that is still running keeps its share of the speed.
		DebuffSlowMove slow = GetComponent<DebuffSlowMove>();
		float keep = (slow && slow.enabled) ? slow.percentMove : 1;
		if (motor)
			motor.walkingSpeed = speed * keep ;
		else if (Agent)
			Agent.speed = speed * keep ;
	}
	
	void  Update (){
		if (!enabled)
			return ;
		// Setting enabled false runs OnDisable, which restores speed.
		if (Time.time - time > StopTime)
			enabled = false ;
	}
}
