using UnityEngine;

/// <summary>
/// Tells the gun on its object when the fire button goes down and up.
/// </summary>
[System.Serializable]
public class TriggerOnMouseOrJoystick : MonoBehaviour
{
	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0))
			SendMessage("OnStartFire");
		if (Input.GetMouseButtonUp(0))
			SendMessage("OnStopFire");
	}
}
