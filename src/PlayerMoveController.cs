using UnityEngine;

/// <summary>
/// Moves the player the way the touch pad moved (or along the input axes) at its motor's walking
/// speed, turns it to face the way it moves, and keeps the main camera at its offset from the player.
/// </summary>
[System.Serializable]
public class PlayerMoveController : MonoBehaviour
{
	private FreeMovementMotorPlayer motor;
	private Vector3 cameraOffset;

	public virtual void Start()
	{
		motor = GetComponent<FreeMovementMotorPlayer>();
		cameraOffset = GameCtrl.MainCamera.transform.position - transform.position;
	}

	public virtual void Update()
	{
		EasyTouchData pad = (EasyTouchData)FindObjectOfType(typeof(EasyTouchData));
		Vector3 direction = pad ? new Vector3(pad.posNew.x, 0, pad.posNew.z).normalized : Vector3.zero;
		if (direction == Vector3.zero)
			direction = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
		if (direction.magnitude > 1)
			direction = direction.normalized;
		transform.position += direction * motor.walkingSpeed * Time.deltaTime;
		if (direction != Vector3.zero)
			transform.rotation = Quaternion.LookRotation(direction);
		GameCtrl.MainCamera.transform.position = transform.position + cameraOffset;
	}
}
