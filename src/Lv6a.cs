/*
 * Runs the side mission of this stage and appends its status line to the main mission text, which
 * Lv6b owns. Entering the trigger starts the side mission. The table's damage and death events
 * then hand over the tool, and the two transporters' death events mark each one repaired. Every
 * step swaps Intro2 and plays obj's animation, and Update joins Lv6bScript.Intro1 with Intro2 on
 * the shared GameCtrl.Mission label each frame.
 */
using System;
using UnityEngine;
[Serializable]
public class Lv6a : MonoBehaviour
{
	public UILabel label1;
	public UILabel label2;
	public UILabel label3;
	public BoxCollider Box;
	public BoxCollider Box1;
	public GameObject table;
	public GameObject Trans;
	public GameObject obj;
	public GameObject Par1;
	public GameObject Trans1;
	public GameObject Par2;
	public Lv6b Lv6bScript;
	/// <summary>
	/// Stays empty until the player enters the trigger, so the mission label shows only Lv6b's text
	/// until then.
	/// </summary>
	private string Intro2 = string.Empty;
	private string Intro2b = "支线任务: 寻找工具，并修复传送器。( 未完成 )\n 工具(0 / 1)";
	private string Intro2a = "支线任务: 已获得工具，修复受损的传送器。( 未完成 )\n 工具(1 / 1)";
	private string[] Intro2c = new string[2];

	private GameObject player;
	private int TransCount;

	public void Start ()
	{
		GameCtrl.Mission.color = Color.gray;
		player = GameCtrl.Player;
		TransCount = 0;
		Intro2c[0] = "支线任务: 传送器修复成功，已可以使用。( 未完成 )" +
					"\n 已修复故障传送器(1 / 2)";
		Intro2c[1] = "支线任务: 所有传送器修复成功，均已可以使用。( 完成 )" +
					"\n 已修复故障传送器(2 / 2)";
	}

	public void Update()
	{
		// The text is rebuilt every frame, so any change Lv6b makes to Intro1 shows up without
		// calling this script.
		GameCtrl.Mission.text = Lv6bScript.Intro1 + Intro2;
	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject != player) return;
		Intro2 = Intro2b;
		obj.animation.Play();
		// Removes this object's own collider, so the side mission can start only once.
		DestroyObject(collider);
	}
	public void OnTableDamage()
	{
		label1.text = "搜索工具中......";
	}

 	public void DestroyTable()
	{
		DestroyObject(table);
	}

	public void OnTableDied()
	{
		// Raises the center of both transporter colliders to y = 2 once the tool is obtained.
		Vector3 center = Box.center;
		center.y = 2;
		Box.center = center;
		Vector3 center1 = Box1.center;
		center1.y = 2;
		Box1.center = center1;
		label1.text = "获得传送器修复工具";
		Intro2 = Intro2a;
		// The table is removed one second later through a call by method name, so that name must
		// stay in step with DestroyTable.
		Invoke("DestroyTable", 1);
		obj.animation.Play();
	}

	public void OnTransDamage()
	{
		label2.text = "传送器修复中......";
	}

	public void DestroyTrans()
	{
		DestroyObject(Trans);
	}

	public void OnTransDied()
	{
		label2.text = "传送器";
		// Whichever transporter is repaired first takes index 0, the (1 / 2) text; the second
		// takes index 1, the (2 / 2) text.
		Intro2 = Intro2c[TransCount++];
		DestroyObject(Par1);
		Invoke("DestroyTrans", 1);
		obj.animation.Play();
	}

	public void OnTransDamage1()
	{
		label3.text = "传送器修复中......";
	}

	public void DestroyTrans1()
	{
		DestroyObject(Trans1);
	}

	public void OnTransDied1()
	{
		label3.text = "传送器";
		Intro2 = Intro2c[TransCount++];
		DestroyObject(Par2);
		Invoke("DestroyTrans1", 1);
		obj.animation.Play();
	}
}
