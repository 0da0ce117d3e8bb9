/*
 * When activated, shows the completed mission text in white, plays obj's animation and clears the
 * AI spawner. Three seconds later it finishes the statistics, shows the end UI and destroys
 * itself.
 */
using System;
using UnityEngine;
[Serializable]
public class Lv7c : MonoBehaviour
{
	public GameObject obj;
	public GameObject EndUI;
	public EndUIStatistics EndStatistics;
	public AiSpawnerManager AiMan;
	private string Intro = "虫群进攻已被阻挡，绝密资料下载完成。( 完成 )";
	public void EndLevel()
	{
		EndStatistics.End();
		EndUI.SetActive(true);
		DestroyObject(gameObject);
	}
	public void Start()
	{
		GameCtrl.Mission.text = Intro;
		GameCtrl.Mission.color = Color.white;
		obj.animation.Play();
		AiMan.clear();
		Invoke("EndLevel", 3f);
	}
}
