/*
 * Each frame, tracks two nest groups. A group counts as cleared when every entry in its array is
 * null or destroyed, since Unity's object test reads destroyed objects as false. Each group
 * completes once and sets its Complete flag, and the text shown depends on whether the other group
 * is already done. When both are done and the obj animation has stopped, the end screen appears.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Lv3c : MonoBehaviour
{
	public GameObject EndUI;

	public EndUIStatistics EndStatistics;

	public GameObject[] BugHome1;

	public GameObject[] BugHome2;

	public BoxCollider Box;

	public GlowChange Glow;

	public GameObject obj;

	private string Intro;

	private string Intro1;

	private bool Complete1;

	private bool Complete2;

	public Lv3c()
	{
		this.Intro = "破坏虫卵，并摧毁母巢( 未完成 )\n已摧毁母巢数量 (1 / 2)";
		this.Intro1 = "破坏虫卵，并摧毁母巢 ( 完成 )\n已摧毁母巢数量 (2 / 2)";
	}

	public virtual void Update()
	{
		bool nestLeft = false;
		if (!this.Complete1)
		{
			for (int i = 0; i != this.BugHome1.Length; i++)
			{
				if (this.BugHome1[i])
				{
					nestLeft = true;
					break;
				}
			}
			// An empty BugHome1 counts as cleared on the first frame. Only this first group
			// reshapes Box (center z 0, size z 4) and signals Glow.
			if (!nestLeft)
			{
				Vector3 center = this.Box.center;
				center.z = 0;
				this.Box.center = center;
				Vector3 size = this.Box.size;
				size.z = 4;
				this.Box.size = size;
				this.Glow.OnSignal();
				if (this.Complete2)
				{
					GameCtrl.Mission.text = this.Intro1;
					GameCtrl.Mission.color = Color.white;
				}
				else
				{
					GameCtrl.Mission.text = this.Intro;
				}
				this.obj.animation.Play();
				this.Complete1 = true;
			}
		}
		nestLeft = false;
		if (!this.Complete2)
		{
			for (int i = 0; i != this.BugHome2.Length; i++)
			{
				if (this.BugHome2[i])
				{
					nestLeft = true;
					break;
				}
			}
			if (!nestLeft)
			{
				// If both groups clear in the same frame, the first block writes the 1 of 2 text.
				// This block then overwrites it with 2 of 2, because Complete1 is already true.
				if (this.Complete1)
				{
					GameCtrl.Mission.text = this.Intro1;
					GameCtrl.Mission.color = Color.white;
				}
				else
				{
					GameCtrl.Mission.text = this.Intro;
				}
				this.obj.animation.Play();
				this.Complete2 = true;
			}
		}
		if (this.Complete1 && this.Complete2 && !this.obj.animation.isPlaying)
		{
			this.EndStatistics.End();
			this.EndUI.SetActive(true);
			Object.DestroyObject(this.gameObject);
		}
	}
}
