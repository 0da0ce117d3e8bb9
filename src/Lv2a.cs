/*
 * Keeps the mission label showing the live enemy count. Start sets the grey intro, and every frame
 * Update rewrites the text as the intro plus EnemyArray.length and a closing bracket.
 */
using System;
using UnityEngine;

[Serializable]
public class Lv2a : MonoBehaviour
{
	public AiSpawnerManager AiMan;

	private string Intro;

	private GameObject player;

	public Lv2a()
	{
		this.Intro = "清除该区域,并找到气控门开关( 未完成 )\n  当前剩余怪物数量(";
	}

	public virtual void Start()
	{
		GameCtrl.Mission.color = Color.gray;
		GameCtrl.Mission.text = this.Intro;
		this.player = GameCtrl.Player;
	}

	public virtual void Update()
	{
		int length = this.AiMan.EnemyArray.length;
		GameCtrl.Mission.text = this.Intro + length.ToString() + ")";
	}
}
