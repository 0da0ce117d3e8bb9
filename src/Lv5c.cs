/*
 * Keycard and electronic door step. Two label-and-object pairs react to damage and death signals.
 * Damage turns a label red with a progress text. Death turns it green and removes the matching
 * object after a delay: 1 s for the first pair, 0.5 s for the second. OnSignal raises Box's center
 * to y 2 and shows the open-door objective. When the player then enters the trigger, the objective
 * shows as complete and this object is removed.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Lv5c : MonoBehaviour
{
	public UILabel lable1;

	public GameObject ObjErea1;

	public UILabel lable2;

	public GameObject ObjErea2;

	public GameObject obj;

	public BoxCollider Box;

	private string Intro1;

	private string Intro2;

	private string Intro2Complete;

	public Lv5c()
	{
		this.Intro1 = "突破虫群的封锁防线，找到气控门开关。( 未完成 )\n";
		this.Intro2 = "支线任务: 获得电子门禁卡，打开电子门。( 未完成 )";
		this.Intro2Complete = "支线任务: 电子门已被打开。( 完成 )";
	}

	public virtual void OnDamageSignal1()
	{
		this.lable1.text = "门禁卡检索中......";
		this.lable1.color = Color.red;
	}

	public virtual void OnDamageSignal2()
	{
		this.lable2.text = "正在开启电子门......";
		this.lable2.color = Color.red;
	}

	public virtual void DestroyObj1()
	{
		Object.DestroyObject(this.ObjErea1);
	}

	public virtual void DestroyObj2()
	{
		Object.DestroyObject(this.ObjErea2);
	}

	public virtual void OnDiedSignal1()
	{
		this.lable1.text = "检索成功";
		this.lable1.color = Color.green;
		// Invoke calls DestroyObj1 by name, so the string must match the method name.
		this.Invoke("DestroyObj1", 1f);
	}

	public virtual void OnDiedSignal2()
	{
		this.lable2.text = "开启电子门成功";
		this.lable2.color = Color.green;
		this.Invoke("DestroyObj2", 0.5f);
	}

	public virtual void OnSignal()
	{
		Vector3 center = this.Box.center;
		// The raised center moves this trigger box, and entering it afterwards completes the step.
		center.y = 2;
		this.Box.center = center;
		GameCtrl.Mission.text = this.Intro1 + this.Intro2;
		this.obj.animation.Play();
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject != GameCtrl.Player)
		{
			return;
		}
		GameCtrl.Mission.text = this.Intro1 + this.Intro2Complete;
		this.obj.animation.Play();
		Object.DestroyObject(this.gameObject);
	}
}
