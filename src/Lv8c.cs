/*
 * On player entry, shows the lab-exploration objective and turns off the main camera's
 * HeightDepthOfField. It then destroys itself, so this runs once. Lv8h turns the effect back on.
 */
using System;
using UnityEngine;

[Serializable]
public class Lv8c : MonoBehaviour
{
	public GameObject obj;
	private string Intro = "成功进入中央实验室，探索该区域，寻找DNA图纸(未完成)";
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject != GameCtrl.Player)return;
		GameCtrl.Mission.text = Intro;
		HeightDepthOfField HeightSettings =
												GameCtrl.MainCamera.GetComponent<HeightDepthOfField>();
		HeightSettings.enabled = false;
		obj.animation.Play();
		DestroyObject(gameObject);
	}
}
