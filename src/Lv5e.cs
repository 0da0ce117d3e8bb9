/*
 * Final exit trigger. When the player enters, the label shows the finished text in white, the obj
 * animation restarts and statistics close with End. One second later, LevelComplete shows the end
 * screen and removes this object.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Lv5e : MonoBehaviour
{
	public GameObject EndUI;

	public EndUIStatistics EndStatistics;

	public GameObject obj;

	private string Intro;

	private GameObject player;

	public Lv5e()
	{
		this.Intro = "打开气控门开关，离开此区域。( 完成 )";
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
		// LevelComplete is called by name, so the end screen appears one second after the finished
		// text.
		this.Invoke("LevelComplete", 1f);
	}

	public virtual void LevelComplete()
	{
		this.EndUI.SetActive(true);
		Object.DestroyObject(this.gameObject);
	}
}
