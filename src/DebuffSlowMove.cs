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
	/// Unity calls OnEnable before Start, so on a first enable motor and Agent are still unset.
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
			// Saved before scaling so OnDisable restores the unslowed speed.
			speed = motor.walkingSpeed;
			// percentMove is the fraction of speed kept, not a percent: 0.4 turns 5 into 2.
			motor.walkingSpeed = speed * percentMove ;
		}
		else if (Agent)
		{
			speed = Agent.speed;
			Agent.speed = speed * percentMove ;
		}
	}
	
	void  OnDisable (){
		if (Effect){
			ParticleEmitter [] em = Effect.GetComponentsInChildren< ParticleEmitter > ();
			foreach (ParticleEmitter ParticleEmitter1 in em)
			{
				ParticleEmitter1.emit = false ;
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
		// Ending through enabled = false lets OnDisable undo the slow.
		if (Time.
		time - time > StopTime)
			enabled = false ;
	}
}
