/*
 * Side objective of blowing open a blocked road. Start shows both objective lines and the area
 * label. OnExplode turns the label red while the charge runs. OnSignal clears the label and runs a
 * timed sequence: Par1 at once, Par2 at 0.5 s, Par3 and removal of Col at 1 s, and the completed
 * text at 1.2 s.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Lv5a : MonoBehaviour
{
	public UILabel lable1;

	public GameObject obj;

	public GameObject Par1;

	public GameObject Par2;

	public GameObject Par3;

	public GameObject Col;

	private string Intro1;

	private string Intro2;

	private string Intro2Complete;

	private GameObject player;

	public Lv5a()
	{
		this.Intro1 = "突破虫群的封锁防线，找到气控门开关。( 未完成 )\n";
		this.Intro2 = "支线任务: 摧毁已被封锁的道路( 未完成 )";
		this.Intro2Complete = "支线任务: 摧毁已被封锁的道路( 完成 )";
	}

	public virtual void Start()
	{
		GameCtrl.Mission.text = this.Intro1 + this.Intro2;
		GameCtrl.Mission.color = Color.gray;
		this.lable1.text = "引爆区域";
		this.player = GameCtrl.Player;
		this.obj.animation.Play();
	}

	public virtual void OnExplode()
	{
		this.lable1.text = "引爆中......";
		this.lable1.color = Color.red;
	}

	public virtual void SetPar1Visible()
	{
		this.Par1.SetActive(true);
	}

	public virtual void SetPar2Visible()
	{
		this.Par2.SetActive(true);
	}

	public virtual void SetPar3Visible()
	{
		this.Par3.SetActive(true);
	}

	public virtual void SetColUnVisible()
	{
		Object.DestroyObject(this.Col);
	}

	public virtual void CompleteMissionOne()
	{
		GameCtrl.Mission.text = this.Intro1 + this.Intro2Complete;
		this.obj.animation.Play();
	}

	public virtual void OnSignal()
	{
		this.lable1.text = String.Empty;
		this.SetPar1Visible();
		// Invoke finds methods by their name string, so renaming any of these targets stops that
		// step without an error at compile time.
		this.Invoke("SetPar2Visible", 0.5f);
		this.Invoke("SetPar3Visible", 1f);
		this.Invoke("SetColUnVisible", 1f);
		this.Invoke("CompleteMissionOne", 1.2f);
	}
}
