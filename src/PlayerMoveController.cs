using UnityEngine;

/// <summary>
/// Moves the player along the input axes at its motor's walking speed.
/// </summary>
[System.Serializable]
public class PlayerMoveController : MonoBehaviour
{
	private FreeMovementMotorPlayer motor;

	public virtual void Start()
	{
		motor = GetComponent<FreeMovementMotorPlayer>();
	}

	public virtual void Update()
	{
		Vector3 direction = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
		if (direction.magnitude > 1)
			direction = direction.normalized;
		transform.position += direction * motor.walkingSpeed * Time.deltaTime;
	}
}
