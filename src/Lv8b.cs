/*
 * The first player entry removes the Lv8a object, adds the laser-door note to the mission text and
 * destroys this trigger's collider, so it fires once. OnDied shows the lasers-off note, turns off
 * LightRay and removes this object.
 */
using System;
using UnityEngine;
[Serializable]
public class Lv8b : MonoBehaviour
{
	public GameObject obj;
	public GameObject Lv8aObj;
	public GameObject LightRay;
	private string Intro = "潜入中央实验室内部，获取虫群DNA结构图纸(未完成)" +
							"\n";
	private string Intro1 = " 支线: 通往实验室的门已被激光封锁，寻找控制台关闭它。";
	private string Intro2 = " 支线: 激光已经关闭，继续前进，进入中央实验室。";

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject != GameCtrl.Player)return;
		DestroyObject(Lv8aObj);
		GameCtrl.Mission.text = Intro + Intro1;
		obj.animation.Play();
		DestroyObject(collider);
	}
	public void OnDied()
	{
		GameCtrl.Mission.text = Intro + Intro2;
		obj.animation.Play();
		LightRay.SetActive(false);
		DestroyObject(gameObject);
	}
}
