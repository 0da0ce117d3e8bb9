/*
 * On start, sets the mission label to this stage's gray, unfinished objective and plays obj's
 * animation.
 */
using System;
using UnityEngine;

[Serializable]
public class Lv8a : MonoBehaviour
{
	public GameObject obj;
	private string Intro = "潜入中央实验室内部，获取虫群DNA结构图纸(未完成)";
	public void Start()
	{
		GameCtrl.Mission.text = Intro;
		GameCtrl.Mission.color = Color.gray;
		obj.animation.Play();
	}
}
