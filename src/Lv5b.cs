/*
 * One-shot trigger: when the player enters, it shows the main objective with the keycard side
 * objective and plays obj. It then activates the Lv5c object and removes itself, so it cannot fire
 * again.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Lv5b : MonoBehaviour
{
	public GameObject obj;

	public GameObject Lv5c;

	private string Intro1;

	private string Intro2;

	public Lv5b()
	{
		this.Intro1 = "突破虫群的封锁防线，找到气控门开关。( 未完成 )\n";
		this.Intro2 = "支线任务: 前方道路已封锁，需要电子门禁卡( 未完成 )";
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject != GameCtrl.Player)
		{
			return;
		}
		GameCtrl.Mission.text = this.Intro1 + this.Intro2;
		this.obj.animation.Play();
		this.Lv5c.SetActive(true);
		Object.DestroyObject(this.gameObject);
	}
}
