/*
 * Ends the level when the player enters the trigger. It shows the finished text in white, restarts
 * the obj animation and closes out statistics with End. It then shows the end screen and removes
 * itself, so it fires only once.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Lv1c : MonoBehaviour
{
	public GameObject EndUI;

	public EndUIStatistics EndStatistics;

	public GameObject obj;

	private string Intro;

	private GameObject player;

	public Lv1c()
	{
		this.Intro = "尽快找到出口,逃离这里( 完成 )";
	}

	public void Start()
	{
		this.player = GameCtrl.Player;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (this.player != other.gameObject)
		{
			return;
		}
		GameCtrl.Mission.color = Color.white;
		GameCtrl.Mission.text = this.Intro;
		this.obj.animation.Stop();
		this.obj.animation.Play();
		this.EndStatistics.End();
		this.EndUI.SetActive(true);
		Object.DestroyObject(this.gameObject);
	}
}
