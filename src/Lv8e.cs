/*
 * The first player entry shows the upper-floor note and destroys its collider. OnDied restores the
 * plain objective text, hides SorLight and removes this object.
 */
using System;
using UnityEngine;

[Serializable]
public class Lv8e : MonoBehaviour
{
	public GameObject obj;
	public GameObject SorLight;
	private string Intro = "成功进入中央实验室，探索该区域，寻找DNA图纸(未完成)" +
							"\n";
	private string Intro1 = " 成功到达上层，继续前进。";
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject != GameCtrl.Player)return;
		GameCtrl.Mission.text = Intro + Intro1;
		obj.animation.Play();
		DestroyObject(collider);
	}
	public void OnDied()
	{
		GameCtrl.Mission.text = Intro;
		obj.animation.Play();
		SorLight.SetActive(false);
		DestroyObject(gameObject);
	}
}
