using System;
using UnityEngine;
/// <summary>
/// Tracks four laser controllers being shut off. Each OnDied hides the next light in MultiLight and
/// shows the count out of 4. The fourth call schedules Over, which shows the completion text,
/// reveals Stairs and removes this object.
/// </summary>
[Serializable]
public class Lv8g : MonoBehaviour
{
	public GameObject obj;
	public GameObject Stairs;
	public GameObject[] MultiLight;
	private string Intro = "已发现DNA图纸所在位置，关掉激光控制器，取得图纸。(未完成)" +
							"\n";
	private string IntroComplete = "所有激光控制器均已关闭，进入下层区域取得DNA图纸。";
	private string Intro1 = " 已关闭激光控制器数量(";
	int Count;
	/// <summary>
	/// Keeps repeated trigger entries from replaying the animation, while the count text is still
	/// refreshed on every entry.
	/// </summary>
	bool First = true;
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject != GameCtrl.Player)return;
		GameCtrl.Mission.text = Intro + Intro1 +Count.ToString() + " / 4)";
		if (First)
		{
			obj.animation.Play();
			First = false;
		}
	}
	public void Over()
	{
		GameCtrl.Mission.text = IntroComplete;
		obj.animation.Play();
		Stairs.SetActive(true);
		DestroyObject(gameObject);
	}
	public void OnDied()
	{
		// Uses Count before raising it, so the first call hides MultiLight[0] and the fourth hides
		// MultiLight[3].
		MultiLight[Count].SetActive(false);
		Count++;
		GameCtrl.Mission.text = Intro + Intro1 + Count.ToString() + " / 4)";
		obj.animation.Play();
		if (Count >= 4)Invoke("Over", 2f);
	}
}
