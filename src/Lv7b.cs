/*
 * Runs the monster waves in order, each a GameObject in ActiveMonster whose live monsters sit
 * under the matching ActiveMonTrans transform. While Next is false it waits for the current wave
 * to be cleared. It then either finishes by activating Lv7c or starts a 15-second countdown. When
 * the countdown ends it activates the next wave and clears KillAllMon, and SetStartKill sets it
 * again three seconds later.
 */
using System;
using UnityEngine;

[Serializable]
public class Lv7b : MonoBehaviour
{
	public GameObject obj;
	private string Intro = "正在下载绝密资料，抵御虫群的进攻，等待资料下载完成。" +
										"\n";
	private string IntroPlus = "波虫群正在进攻。";
	private string IntroSub = " 离下一波虫群进攻还有";
	public GameObject[] ActiveMonster;
	public Transform[] ActiveMonTrans;
	private int Counter;
	private float CounterTime;
	private int TimerCounter = 15;
	private bool Next;
	private bool KillAllMon;
	public GameObject Lv7c;

	public void Start()
	{
		GameCtrl.Mission.text = Intro + "第1" + IntroPlus;
		obj.animation.Play();
		Counter = 0;
		ActiveMonster[Counter].SetActive(true);
		KillAllMon = false;
		Next = false;
		Invoke("SetStartKill", 3f);
	}
	public bool KillMonsterAll()
	{
		// A wave counts as cleared only after the 3-second delay has set KillAllMon and the wave's
		// transform has no children left.
		return KillAllMon && ActiveMonTrans[Counter].GetChildCount() == 0;
	}

	public void SetStartKill()
	{
		KillAllMon = true;
	}

	public void Update()
	{
		if (!Next)
		{
			// For the last wave, the death UI must also be inactive before the level can finish.
			if (KillMonsterAll() && (Counter < ActiveMonster.Length - 1 || !GameCtrl.DiedUIObj.activeSelf))
			{
				DestroyObject(ActiveMonster[Counter]);
				Counter++;
				if (Counter >= ActiveMonster.Length)
				{
					Lv7c.SetActive(true);
					DestroyObject(gameObject);
				}
				else
				{
					Next = true;
					GameCtrl.Mission.text = Intro + IntroSub + "15秒";
					obj.animation.Play();
					CounterTime = Time.time;
					// The label already shows 15, so the first one-second tick shows 14.
					TimerCounter--;
				}
			}
		}
		else
		{
			if (!(Time.time - CounterTime < 1))
			{
				CounterTime = Time.time;
				GameCtrl.Mission.text = Intro + IntroSub + TimerCounter.ToString() + "秒";
				TimerCounter--;
				if (TimerCounter < 0)
				{
					// Counter was already raised when the previous wave cleared, so after the
					// first wave it is 1 and the label shows wave 2.
					int temp = Counter + 1;
					GameCtrl.Mission.text = Intro + " 第" + temp.ToString() + IntroPlus;
					obj.animation.Play();
					ActiveMonster[Counter].SetActive(true);
					KillAllMon = false;
					Invoke("SetStartKill", 3f);
					Next = false;
					TimerCounter = 15;
				}
			}
		}
	}
}
