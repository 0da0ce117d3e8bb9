/*
 * Boosts FreeMovementMotorPlayer.walkingSpeed to 7.5 for a little over two seconds each time this
 * component is enabled. The prior speed is saved in OnEnable and restored in OnDisable. Start
 * caches the motor and disables the component.
 */
using UnityEngine;

[System.Serializable]
public class SpeedFast2Seconds : MonoBehaviour
{
	private float time;
	private float speed;
	private FreeMovementMotorPlayer motor;
	
	public virtual void Start()
	{
		motor = gameObject.GetComponent<FreeMovementMotorPlayer>();
		speed = motor.walkingSpeed;
		enabled = false;
	}
	
	public virtual void OnEnable()
	{
		time = Time.time;
		if (motor)
		{
			speed = motor.walkingSpeed;
			motor.walkingSpeed = 7.5f;
		}
	}
	
	public virtual void OnDisable()
	{
		if (motor)
			motor.walkingSpeed = speed;
	}

	public virtual void Update()
	{
		if (!enabled)
			return;
		
		if (Time.time - time > 2)
			enabled = false;
	}
}
