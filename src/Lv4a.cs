/*
 * Plays a camera intro, then counts destroyed towers. Start staggers and plays the ten towers,
 * registers them as enemies, adds a temporary Animation to the main camera and freezes the player
 * and UI. Update restores all of this when the camera animation ends. It then recounts the
 * surviving towers each frame and finally shows the end screen. Count runs from 10 down to 1 while
 * counting, is 0 when all towers are gone and -1 after the completion text.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Lv4a : MonoBehaviour
{
	public GameObject[] QiangTa;

	public AnimationClip Anim;

	private float time;

	public AiSpawnerManager AiManager;

	private PlayerMoveController PlayerMove;

	private HeightDepthOfField HeightDepth;

	public GameObject EndUI;

	public EndUIStatistics EndStatistics;

	public GameObject obj;

	private string Intro;

	private string IntroComplete;

	private int Count;

	private bool SouceDepth;

	public Lv4a()
	{
		this.Intro = "摧毁该区域所有防御塔( 未完成 )\n已摧毁防御塔数( 0 / 10 )";
		this.IntroComplete = "摧毁该区域所有防御塔 ( 完成 )\n已摧毁防御塔数( 10 / 10 )";
		this.Count = 10;
	}

	public virtual void Start()
	{
		// QiangTa needs at least ten entries. Each tower's clip start is offset by another 4.6
		// seconds: 0, 4.6, 9.2, up to 41.4 for the tenth.
		for (int i = 0; i < 10; i++)
		{
			this.QiangTa[i].animation["JiQiang1Action"].time = this.time;
			this.time += 4.6f;
			this.QiangTa[i].animation.Play();
			this.AiManager.EnemyArray.Push(this.QiangTa[i]);
		}
		GameCtrl.MainCamera.AddComponent<Animation>();
		GameCtrl.MainCamera.animation.AddClip(this.Anim, "Lv4Camera");
		GameCtrl.MainCamera.animation.clip = this.Anim;
		GameCtrl.MainCamera.animation.playAutomatically = false;
		this.PlayerMove = GameCtrl.Player.GetComponent<PlayerMoveController>();
		this.HeightDepth = GameCtrl.MainCamera.GetComponent<HeightDepthOfField>();
		if (this.HeightDepth.enabled)
		{
			// SouceDepth records that depth of field was on, so Update turns it back on only in
			// that case.
			this.SouceDepth = true;
			this.HeightDepth.enabled = false;
		}
		this.PlayerMove.enabled = false;
		GameCtrl.MainCamera.animation.Play();
		GameCtrl.MainUI.SetActive(false);
		Health health = GameCtrl.Player.GetComponent<Health>();
		// The player is revived and set to full health for the intro.
		health.dead = false;
		health.health = health.maxHealth;
		GameCtrl.UnLockGameYes = true;
	}

	public virtual void Update()
	{
		// Once the Destroy takes effect the property reads as null, so this restore block runs
		// once after the intro.
		if (GameCtrl.MainCamera.animation != null && !GameCtrl.MainCamera.animation.isPlaying)
		{
			Object.Destroy(GameCtrl.MainCamera.animation);
			if (this.SouceDepth && !this.HeightDepth.enabled)
			{
				this.HeightDepth.enabled = true;
			}
			this.PlayerMove.enabled = true;
			GameCtrl.MainUI.SetActive(true);
			Health health = GameCtrl.Player.GetComponent<Health>();
			health.dead = false;
			health.health = health.maxHealth;
			GameCtrl.UnLockGameYes = false;
			GameCtrl.Mission.text = this.Intro;
			GameCtrl.Mission.color = Color.gray;
			this.obj.animation.Play();
		}
		// Completion is held back while the death UI is showing.
		if (this.Count == 0 && !GameCtrl.DiedUIObj.activeSelf)
		{
			GameCtrl.Mission.text = this.IntroComplete;
			GameCtrl.Mission.color = Color.white;
			this.obj.animation.Play();
			this.Count = -1;
		}
		else if (this.Count > 0)
		{
			// The label uses the previous frame's Count. For example, with 3 towers gone, Count
			// drops from 10 to 7 in this frame, and the text shows 3 / 10 on the next frame.
			int destroyed = 10 - this.Count;
			this.Intro = "摧毁该区域所有防御塔\n已摧毁防御塔数( " + destroyed.ToString() + " / 10 )";
			GameCtrl.Mission.text = this.Intro;
			int remaining = 10;
			for (int i = 0; i < 10; i++)
			{
				if (this.QiangTa[i] == null)
				{
					remaining--;
				}
			}
			this.Count = remaining;
		}
		if (this.Count == -1 && !this.obj.animation.isPlaying)
		{
			this.EndStatistics.End();
			this.EndUI.SetActive(true);
			Object.DestroyObject(this.gameObject);
		}
	}
}
