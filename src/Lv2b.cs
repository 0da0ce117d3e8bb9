/*
 * Acts as an area switch. If the player enters while AiMan has no enemies left, it removes the
 * Lv2a counter object, marks the clearing objective done and moves the box center to y 2.7. Update
 * then shows the escape objective and removes itself.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Lv2b : MonoBehaviour
{
	public BoxCollider Box;

	public GameObject obj;

	public GameObject Lv2a;

	public AiSpawnerManager AiMan;

	private string IntroComplete;

	private string Intro;

	private GameObject player;

	public Lv2b()
	{
		this.IntroComplete = "清除该区域,并找到气控门开关 ( 完成 )";
		this.Intro = "逃离目标区域( 未完成 )";
	}

	public virtual void Start()
	{
		this.player = GameCtrl.Player;
	}

	public virtual void Update()
	{
		// The box y of 2.7 is the flag set by OnTriggerEnter. This step also waits until the obj
		// animation has stopped, so the completed text stays up until then.
		if (!(Math.Abs(this.Box.center.y - 2.7f) < Single.Epsilon) || this.obj.animation.isPlaying)
		{
			return;
		}
		GameCtrl.Mission.text = this.Intro;
		GameCtrl.Mission.color = new Color(0.7f, 0.7f, 0.7f, 1f);
		this.obj.animation.Play();
		Object.DestroyObject(this.gameObject);
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (this.player != other.gameObject)
		{
			return;
		}
		int length = this.AiMan.EnemyArray.length;
		if (length == 0)
		{
			// Removing Lv2a stops its Update from overwriting the label with the count.
			Object.DestroyObject(this.Lv2a);
			GameCtrl.Mission.color = Color.white;
			GameCtrl.Mission.text = this.IntroComplete;
			this.obj.animation.Play();
			Vector3 center = this.Box.center;
			center.y = 2.7f;
			this.Box.center = center;
		}
	}
}
