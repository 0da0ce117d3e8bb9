/*
 * Awake shows the search objective in grey. When the player enters the trigger, the objective is
 * marked complete in white and obj plays. Update then hands over to Lv3b.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Lv3a : MonoBehaviour
{
	public GameObject obj;

	public GameObject Lv3b;

	private string Intro;

	private string IntroComplete;

	private GameObject player;

	public Lv3a()
	{
		this.Intro = "寻找虫卵，并发现母巢( 未完成 )";
		this.IntroComplete = "寻找虫卵，并发现母巢 ( 完成 )";
	}

	public virtual void Awake()
	{
		GameCtrl.Mission.color = Color.gray;
		GameCtrl.Mission.text = this.Intro;
		this.player = GameCtrl.Player;
	}

	public virtual void Update()
	{
		// The only signal checked is the label color being white. Once the obj animation finishes,
		// Lv3b is switched on and this object is removed.
		if (GameCtrl.Mission.color != Color.white)
		{
			return;
		}
		if (!this.obj.animation.isPlaying)
		{
			this.Lv3b.SetActive(true);
			Object.DestroyObject(this.gameObject);
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (this.player != other.gameObject)
		{
			return;
		}
		GameCtrl.Mission.text = this.IntroComplete;
		GameCtrl.Mission.color = Color.white;
		this.obj.animation.Play();
	}
}
