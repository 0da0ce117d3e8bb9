/*
 * Teleports the player to a random target transform when they enter this trigger. The gate that
 * owns the target is disarmed so the player's arrival does not send them on again. Any collider
 * leaving a gate's trigger re-arms that gate.
 */
using UnityEngine;

[System.Serializable]
public class TransferGate : MonoBehaviour
{
	public Transform[] GateTransform;			//transform

	[HideInInspector]
	public bool ActiveGate;						//active gate

	public TransferGate()
	{
		ActiveGate = true;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject == GameCtrl.Player)
		{
			if (ActiveGate)
			{
				// Integer Random.Range excludes its upper bound, so with 4 targets the index is
				// 0..3.
				int index = Random.Range(0, GateTransform.Length);
				GameCtrl.Player.transform.position = GateTransform[index].position;
				GameCtrl.Player.transform.rotation = GateTransform[index].rotation;

				// Each target must be a child of an object carrying TransferGate, since the
				// destination gate is found through the target's parent.
				TransferGate destination = GateTransform[index].parent.GetComponent<TransferGate>();
				destination.ActiveGate = false;
			}
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		ActiveGate = true;
	}
}
