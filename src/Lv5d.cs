/*
 * Gatekeeper side objective. Entering the trigger shows it, and Update routes the boss's death to
 * this object. OnSignal then raises CtrlBox to y 2, marks the objective complete and removes this
 * object.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Lv5d : MonoBehaviour
{
	public GameObject obj;

	public GameObject EneObj;

	public BoxCollider CtrlBox;

	private string Intro1;

	private string Intro2;

	private string Intro2Complete;

	public Lv5d()
	{
		this.Intro1 = "打开气控门开关，离开此区域。( 未完成 )\n";
		this.Intro2 = "支线任务: 杀死守门人听风者尼古拉斯( 未完成 )";
		this.Intro2Complete = "支线任务: 杀死守门人听风者尼古拉斯( 完成 )";
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject != GameCtrl.Player)
		{
			return;
		}
		GameCtrl.Mission.text = this.Intro1 + this.Intro2;
		this.obj.animation.Play();
	}

	public virtual void Update()
	{
		Health health = this.EneObj.GetComponentInChildren<Health>();
		if (health != null)
		{
			// This is reassigned every frame, so it takes effect as soon as a Health child exists.
			// receivers must have at least three entries, and the third slot is the one used.
			health.dieSignals.receivers[2].receiver = this.gameObject;
		}
	}

	public virtual void OnSignal()
	{
		Vector3 center = this.CtrlBox.center;
		center.y = 2;
		this.CtrlBox.center = center;
		GameCtrl.Mission.text = this.Intro1 + this.Intro2Complete;
		this.obj.animation.Play();
		Object.DestroyObject(this.gameObject);
	}
}
