/*
 * Starts a fight when the player walks in. The trigger shows the mission text, turns fire on and
 * sets EneSpawn one second later. Update then waits for Ene1 to lose all its children, activates
 * the next enemies, lifts LimitWalk, turns fire off and removes this object.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Lv1b : MonoBehaviour
{
	public GameObject obj;

	public GameObject fire;

	public Transform Ene1;

	public GameObject[] OtherEne;

	public GameObject LimitWalk;

	private string Intro;

	private string Intro1;

	private GameObject player;

	private bool EneSpawn;

	public Lv1b()
	{
		this.Intro = "尽快找到出口,逃离这里( 未完成 )\n 注意: 周围有虫群出没，尝试用你手中的武器消灭他们。";
		this.Intro1 = "尽快找到出口,逃离这里( 未完成 )\n干得很好，即将有更多的战斗等着你，集中火力消灭虫群。";
	}

	public void Start()
	{
		this.player = GameCtrl.Player;
		this.EneSpawn = false;
	}

	public virtual void Update()
	{
		// Nothing happens until SetEneTrue has run and every child of Ene1 is gone.
		if (!this.EneSpawn || this.Ene1.GetChildCount() != 0)
		{
			return;
		}
		for (int i = 0; i != this.OtherEne.Length; i++)
		{
			this.OtherEne[i].SetActive(true);
			GameCtrl.Mission.text = this.Intro1;
			this.obj.animation.Play();
			this.LimitWalk.SetActive(false);
			this.fire.SetActive(false);
			Object.DestroyObject(this.gameObject);
		}
	}

	public virtual void SetEneTrue()
	{
		this.EneSpawn = true;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (this.player != other.gameObject)
		{
			return;
		}
		GameCtrl.Mission.text = this.Intro;
		// The grey tint marks the objective as not yet done.
		GameCtrl.Mission.color = new Color(0.7f, 0.7f, 0.7f, 1f);
		this.obj.animation.Stop();
		this.obj.animation.Play();
		this.fire.SetActive(true);
		// SetEneTrue is called by name one second later, so Update does not check Ene1 before
		// then.
		this.Invoke("SetEneTrue", 1f);
	}
}
