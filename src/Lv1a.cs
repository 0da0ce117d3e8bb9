/*
 * Guides the player from owning gun 45 to switching to it. Awake records whether the gun is owned
 * and which gun number is in use. Start ends the step at once if the gun is already owned.
 * Otherwise Update moves through three stages: store closed, change arrow, gun changed. The
 * HaveNewGuns and ChangeGuns flags and Invoke delays drive these stages, and DestroyAll removes
 * the object at the end. All mission text goes to the shared GameCtrl.Mission label.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Level 1 mission for buying and equipping the weapon at gun index 45. It drives the guide
/// arrows and the store trigger, then removes itself.
/// </summary>
[Serializable]
public class Lv1a : MonoBehaviour
{
	public GameObject ArrowGetNewWeapon;

	public GameObject ArrowChangeWeapon;

	public UILabel ArrowChangeLabel;

	public GameObject Arrow1;

	public GameObject Arrow2;

	public GameObject Arrow3;

	public GameObject Tips;

	public GameObject obj;

	public BoxCollider Box;

	private string Intro;

	private string IntroComplete;

	private string Intro2;

	private GameObject player;

	private MainGuns gun;

	private bool HaveNewGuns;

	private bool ChangeGuns;

	private int UseNum;

	public Lv1a()
	{
		this.Intro = "请购买一把威力更大的散弹枪( 未完成 )";
		this.IntroComplete = "请购买一把威力更大的散弹枪 ( 完成 )";
		this.Intro2 = "您已拥有了强大的武器，根据地面指示方向行进。\n注意: 您将进入[危险]区域。";
	}

	public void Awake()
	{
		GameCtrl.Mission.text = this.Intro;
		GameCtrl.Mission.color = Color.gray;
		this.player = GameCtrl.Player;
		this.gun = this.player.GetComponent<MainGuns>();
		if (!this.gun.HaveGuns[45])
		{
			this.HaveNewGuns = false;
		}
		else
		{
			this.HaveNewGuns = true;
		}
		this.ChangeGuns = false;
		// UseNum is the baseline, and a later difference from UsedGunNum counts as the player
		// having changed weapon.
		this.UseNum = this.gun.UsedGunNum;
	}

	public void Start()
	{
		if (this.gun.HaveGuns[45])
		{
			GameCtrl.Mission.color = Color.white;
			GameCtrl.Mission.text = this.Intro2;
			Object.DestroyObject(this.Arrow1);
			Object.DestroyObject(this.Arrow2);
			Object.DestroyObject(this.Arrow3);
			Object.DestroyObject(this.Tips);
			// This is the same collider shift as in SetArrowChangeDisable, so skipping the step
			// leaves the box where the finished step would put it.
			Vector3 center = this.Box.center;
			center.y = 2;
			this.Box.center = center;
			this.DestroyAll();
		}
	}

	public virtual void SetArrowGetGunEnable()
	{
		this.ArrowGetNewWeapon.SetActive(true);
	}

	/// <summary>
	/// Invoke calls this by name three seconds after the purchase, so renaming it breaks that call.
	/// </summary>
	public virtual void SetArrowGetGunDisable()
	{
		this.ArrowGetNewWeapon.SetActive(false);
		this.ArrowChangeWeapon.SetActive(true);
		this.ChangeGuns = true;
	}

	public virtual void SetArrowChangeDisable()
	{
		GameCtrl.Mission.text = this.Intro2;
		this.obj.animation.Play();
		this.ArrowChangeLabel.text = "长按此处3秒可以打开枪械装备界面哦";
		// DestroyAll runs seven seconds later, so the hint label stays readable until then.
		this.Invoke("DestroyAll", 7f);
		Vector3 center = this.Box.center;
		center.y = 2;
		this.Box.center = center;
	}

	public virtual void DestroyAll()
	{
		this.ArrowChangeWeapon.SetActive(false);
		Object.DestroyObject(this.gameObject);
	}

	public virtual void Update()
	{
		if (this.gun.HaveGuns[45])
		{
			Object.DestroyObject(this.Arrow1);
			Object.DestroyObject(this.Arrow2);
			Object.DestroyObject(this.Arrow3);
			Object.DestroyObject(this.Tips);
			// The block waits for the store UI to close, and setting HaveNewGuns here makes it run
			// only once.
			if (!this.HaveNewGuns && !GameCtrl.StoreUI.activeSelf)
			{
				this.SetArrowGetGunEnable();
				this.Invoke("SetArrowGetGunDisable", 3f);
				this.HaveNewGuns = true;
				// The baseline is resynced so that the purchase itself is not read as a weapon
				// change.
				if (this.UseNum != this.gun.UsedGunNum)
				{
					this.UseNum = this.gun.UsedGunNum;
				}
			}
			// ChangeGuns turns true only in SetArrowGetGunDisable, three seconds after the
			// purchase, so changes are detected only from that point on.
			if (this.ChangeGuns && this.UseNum != this.gun.UsedGunNum)
			{
				this.ArrowChangeLabel.text = "更换武器成功";
				this.Invoke("SetArrowChangeDisable", 3f);
				this.ChangeGuns = false;
				GameCtrl.Mission.color = Color.white;
				GameCtrl.Mission.text = this.IntroComplete;
				this.obj.animation.Play();
			}
		}
		else
		{
			// Before the purchase, an mType of 0 shows Arrow3 and any other value shows Arrow2.
			if (GameCtrl.StoreType.mType == 0)
			{
				this.Arrow2.SetActive(false);
				this.Arrow3.SetActive(true);
			}
			else
			{
				this.Arrow2.SetActive(true);
				this.Arrow3.SetActive(false);
			}
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (this.player != other.gameObject)
		{
			return;
		}
		// Only the player can open the store, and only while gun 45 is not owned and the store is
		// closed.
		if (!this.gun.HaveGuns[45] && !GameCtrl.StoreUI.active)
		{
			GameCtrl.StoreUI.SetActive(true);
		}
	}
}
