using UnityEngine;

/// <summary>
/// Walking speed of an enemy, which the move debuffs lower and restore.
/// </summary>
[System.Serializable]
public class FreeMovementMotor : MonoBehaviour
{
	public float walkingSpeed = 5.0f;
}
