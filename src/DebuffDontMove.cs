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
	
	void  Start (){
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
	/// Unity calls OnEnable before Start, so on a first enable motor and Agent are still unset and
	/// speed stays unchanged.
	/// </summary>
	void  OnEnable (){
		if (Effect){
			ParticleEmitter [] em = Effect.GetComponentsInChildren< ParticleEmitter > ();
			foreach (ParticleEmitter ParticleEmitter1 in em)
			{
				ParticleEmitter1.emit = true ;
			}
		}
		time = Time.time ;
		if (motor)
		{
			// Speed is re-read on every enable so OnDisable restores the current value.
			speed = motor.walkingSpeed;
			motor.walkingSpeed = 0 ;
		}
		else if (Agent)
		{
			speed = Agent.speed;
			Agent.speed = 0 ;
		}
	}
	
	void  OnDisable (){
		if (Effect){
			ParticleEmitter [] em = Effect.GetComponentsInChildren< ParticleEmitter > ();
			foreach (ParticleEmitter ParticleEmitter1 in em)
			{
				ParticleEmitter1.emit = false;
			}
		}
		if (motor)
			motor.walkingSpeed = speed ;
		else if (Agent)
			Agent.speed = speed ;
	}
	
	void  Update (){
		if (!enabled)
			return ;
		// Setting enabled false runs OnDisable, which restores speed.
		if (Time.time - time > StopTime)
			enabled = false ;
	}
}
