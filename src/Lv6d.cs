/*
 * When the player enters the trigger, finishes the end-of-level statistics and shows the end UI.
 * This object is then destroyed, so it happens only once.
 */
using System;
using UnityEngine;
[Serializable]
public class Lv6d : MonoBehaviour
{
	public GameObject EndUI;
	public EndUIStatistics EndStatistics;
	private GameObject player;
	public void Start()
	{
		player = GameCtrl.Player;
	}

	public void OnTriggerEnter(Collider other)
	{
		if (player != other.gameObject)return;
		EndStatistics.End();
		EndUI.SetActive(true);
		DestroyObject(gameObject);
	}
}
