/*
 * Runs only when activated. Awake writes the nest objective at 0 of 2 in grey, plays obj and then
 * removes its own object at once.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Lv3b : MonoBehaviour
{
	public GameObject obj;

	private string Intro;

	public Lv3b()
	{
		this.Intro = "破坏虫卵，并摧毁母巢( 未完成 )\n摧毁母巢数量 (0 / 2)";
	}

	public virtual void Awake()
	{
		GameCtrl.Mission.text = this.Intro;
		GameCtrl.Mission.color = new Color(0.7f, 0.7f, 0.7f, 1f);
		this.obj.animation.Play();
		Object.DestroyObject(this.gameObject);
	}
}
