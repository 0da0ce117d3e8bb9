/*
 * Player entry shows the final objective. OnDied shows the completion text, finishes the
 * statistics, turns the main camera's HeightDepthOfField back on and schedules Over, which shows
 * the end UI two seconds later.
 */
using System;
using UnityEngine;
[Serializable]
public class Lv8h : MonoBehaviour
{
	public GameObject obj;
	public GameObject EndUI;
	public EndUIStatistics EndStatistics;
	private string Intro = "迅速通过前方区域，并取得虫群DNA图纸。(未完成)";
	private string IntroComplete = "成功下载虫群DNA图纸，任务完成。";
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject != GameCtrl.Player)return;
		GameCtrl.Mission.text = Intro;
		obj.animation.Play();
	}
	public void Over()
	{
		DestroyObject(gameObject);
		EndUI.SetActive(true);
		DestroyObject(gameObject);
	}

	public void OnDied()
	{
		GameCtrl.Mission.text = IntroComplete;
		obj.animation.Play();
		EndStatistics.End();
		Invoke("Over", 2f);
		HeightDepthOfField HeightSettings =
												GameCtrl.MainCamera.GetComponent<HeightDepthOfField>();
		// Re-enables the depth-of-field effect that Lv8c turned off.
		HeightSettings.enabled = true;
	}
}
