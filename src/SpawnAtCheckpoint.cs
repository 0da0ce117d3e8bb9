using UnityEngine;

/// <summary>
/// Puts its object at the checkpoint when signalled.
/// </summary>
[System.Serializable]
public class SpawnAtCheckpoint : MonoBehaviour
{
	public Transform checkpoint;

	public virtual void OnSignal()
	{
		transform.position = checkpoint.position;
		transform.rotation = checkpoint.rotation;
	}
}
