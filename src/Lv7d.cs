/*
 * When the player enters the trigger, destroys every child of each transform in MonsterTrigger.
 */
using System;
using UnityEngine;

[Serializable]
public class Lv7d : MonoBehaviour
{
	public Transform[] MonsterTrigger;
	public void ClearAll()
	{
		for (int i = 0; i < MonsterTrigger.Length; i++)
		{
			// Destruction is deferred to the end of the frame, so childCount and GetChild stay
			// stable while this loop runs.
			for (int j = 0; j < MonsterTrigger[i].childCount; j++)
			{
				Transform Monster = MonsterTrigger[i].GetChild(j);
				DestroyObject(Monster.gameObject);
			}
		}
	}
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject != GameCtrl.Player)return;
		ClearAll();
	}
}
