/*
 * Tracks the player collecting three explosive packs, and owns the first part of the mission text.
 * Each CompleteBombN advances BombCount, moves Intro1 to the next progress text (Lv6a shows it
 * every frame), removes the pack and, one second later, its area object. The delayed DestroyBombN
 * that runs after the third pickup destroys this object and the Lv6a object and activates the Lv6c
 * stage.
 */
using System;
using UnityEngine;
[Serializable]
public class Lv6b : MonoBehaviour
{
	public GameObject obj;
	public UILabel label1;
	public GameObject Bomb1;
	public GameObject Erea1;
	public UILabel label2;
	public GameObject Bomb2;
	public GameObject Erea2;
	public UILabel label3;
	public GameObject Bomb3;
	public GameObject Erea3;
	public GameObject Lv6aObj;
	public GameObject Lv6cObj;
	[HideInInspector]
	public string Intro1 = "寻找3个炸药包，并摧毁被虫群破坏的道路。( 未完成 )\n 当前炸药包数 (0 / 3) \n";
	/// <summary>
	/// Indexed by BombCount before it is incremented, so the first pack picked up gives index 0,
	/// the (1 / 3) text, and the third gives index 2.
	/// </summary>
	private string[] Intro = new string[3];
	private GameObject player;
	private int BombCount;

	public void Start ()
	{
		player = GameCtrl.Player;
		GameCtrl.Mission.text = Intro1;
		obj.animation.Play();
		Intro[0] = "寻找3个炸药包，并摧毁被虫群破坏的道路。( 未完成 )\n 当前炸药包数 (1 / 3) \n";
		Intro[1] = "寻找3个炸药包，并摧毁被虫群破坏的道路。( 未完成 )\n 当前炸药包数 (2 / 3) \n";
		Intro[2] = "已找到三个炸药包，摧毁被虫群破坏的道路。( 未完成 )\n 当前炸药包数 (3 / 3) \n";
	}

	public void DamageBomb1()
	{
		label1.text = "正在拿取炸药包";
	}

	public void CompleteBomb1()
	{
		obj.animation.Play();
		Intro1 = Intro[BombCount++];
		label1.text = "拿取炸药包成功";
		DestroyObject(Bomb1);
		Invoke("DestroyBomb1", 1);
	}

	public void DestroyBomb1()
	{
		DestroyObject(Erea1);
		// The check runs in the delayed call, not in CompleteBomb1, so the stage advances one
		// second after the third pack, whichever pack that was.
		if (BombCount == 3)
		{
			DestroyObject(gameObject);
			DestroyObject(Lv6aObj);
			Lv6cObj.SetActive(true);
		}
	}

	public void DamageBomb2()
	{
		label2.text = "正在拿取炸药包";
	}

	public void CompleteBomb2()
	{
		obj.animation.Play();
		Intro1 = Intro[BombCount++];
		label2.text = "拿取炸药包成功";
		DestroyObject(Bomb2);
		Invoke("DestroyBomb2", 1);
	}

	public void DestroyBomb2()
	{
		DestroyObject(Erea2);
		if (BombCount == 3)
		{
			DestroyObject(gameObject);
			DestroyObject(Lv6aObj);
			Lv6cObj.SetActive(true);
		}
	}

	public void DamageBomb3()
	{
		label3.text = "正在拿取炸药包";
	}

	public void CompleteBomb3()
	{
		obj.animation.Play();
		Intro1 = Intro[BombCount++];
		label3.text = "拿取炸药包成功";
		DestroyObject(Bomb3);
		Invoke("DestroyBomb3", 1);
	}

	public void DestroyBomb3()
	{
		DestroyObject(Erea3);
		if (BombCount == 3)
		{
			DestroyObject(gameObject);
			DestroyObject(Lv6aObj);
			Lv6cObj.SetActive(true);
		}
	}
}
