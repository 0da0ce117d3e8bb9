/*
 * The first player entry shows the note about the sealed stairs and destroys this collider. OnDied
 * then swaps the lights by hiding SorLight and showing DesLight, updates the note and removes this
 * object.
 */
using System;
using UnityEngine;

[Serializable]
public class Lv8d : MonoBehaviour
{
	public GameObject obj;
	public GameObject SorLight;
	public GameObject DesLight;
	private string Intro = "成功进入中央实验室，探索该区域，寻找DNA图纸(未完成)" +
							"\n";
	private string Intro1 = " 上层楼梯已封闭，试着调整激光控制器以改变激光频率。";
	private string Intro2 = " 激光发射器频率已改变，观察并通过楼梯到达上层。";
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject != GameCtrl.Player)return;
		GameCtrl.Mission.text = Intro + Intro1;
		obj.animation.Play();
		// Only the collider is removed, so this script stays alive to receive OnDied.
		DestroyObject(collider);
	}

	public void OnDied()
	{
		SorLight.SetActive(false);
		DesLight.SetActive(true);
		GameCtrl.Mission.text = Intro + Intro2;
		obj.animation.Play();
		DestroyObject(gameObject);
	}
}
