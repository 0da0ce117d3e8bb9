using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Level 2 exit trigger. It finalizes statistics, shows the end screen and removes itself.
/// </summary>
[Serializable]
public class Lv2c : MonoBehaviour
{
	public GameObject EndUI;

	public EndUIStatistics EndStatistics;

	public GameObject obj;

	private string Intro;

	private GameObject player;

	public Lv2c()
	{
		this.Intro = "逃离目标区域( 完成 )";
	}

	public void Start()
	{
		this.player = GameCtrl.Player;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (this.player != other.gameObject)
		{
			return;
		}
		GameCtrl.Mission.color = Color.white;
		GameCtrl.Mission.text = this.Intro;
		this.obj.animation.Stop();
		this.obj.animation.Play();
		// End() runs before the end UI is shown.
		this.EndStatistics.End();
		this.EndUI.SetActive(true);
		Object.DestroyObject(this.gameObject);
	}
}
