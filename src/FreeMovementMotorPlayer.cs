using UnityEngine;

/// <summary>
/// Walking speed of the player, which PlayerMoveController moves at.
/// </summary>
[System.Serializable]
public class FreeMovementMotorPlayer : MonoBehaviour
{
	public float walkingSpeed = 5.0f;
}
