/*
 * Starts the data-download mission and counts down to the first wave. Entering the trigger
 * destroys the trigger collider and begins a once-per-second countdown in Update, which writes the
 * seconds left into the mission label. When the count passes zero it activates the Lv7b wave
 * controller and destroys itself.
 */
using System;
using UnityEngine;
[Serializable]
public class Lv7a : MonoBehaviour
{
	public GameObject obj;
	public GameObject Lv7b;
	private string Intro = "迅速通过传送门到达计算机控制中心( 未完成 )";
	private string IntroComplete = "正在下载绝密资料，抵御虫群的进攻，等待资料下载完成。" +
									"\n 离第1波虫群进攻还有";
	private GameObject player;
	private bool InTrigger;
	private float CounterTime;
	private int Counter = 15;

	public void Start()
	{
		GameCtrl.Mission.text = Intro;
		GameCtrl.Mission.color = Color.gray;
		player = GameCtrl.Player;
		InTrigger = false;
		obj.animation.Play();
	}

	public void Update()
	{
		// Ticks only when at least one second has passed since the last tick.
		if (InTrigger && !(Time.time - CounterTime < 1))
		{
			CounterTime = Time.time;
			GameCtrl.Mission.text = IntroComplete + Counter.ToString() + "秒";
			Counter--;
			if (Counter < 0)
			{
				InTrigger = false;
				Lv7b.SetActive(true);
				DestroyObject(gameObject);
			}
		}
	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject != player) return;
		DestroyObject(collider);
		GameCtrl.Mission.text = IntroComplete + "15秒";
		obj.animation.Play();
		InTrigger = true;
		CounterTime = Time.time;
		// The entry already shows 15, so Counter drops to 14 here. The ticks then show 14 down to
		// 0, and after the tick that shows 0, Counter is -1 and Lv7b starts, about 15 seconds
		// after entry.
		Counter--;
	}
}
