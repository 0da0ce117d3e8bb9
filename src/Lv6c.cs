/*
 * Runs the stage where the three explosive packs are placed and detonated. Entering the trigger
 * shows the placement task. Each OnBombNDied shows its pack, removes its placement collider and
 * raises PutBombCount. Update polls for the third placement, then schedules the staged explosions
 * by method name. The final step shows the completion text, hides DisableAll and destroys this
 * controller.
 */
using System;
using UnityEngine;

[Serializable]
public class Lv6c : MonoBehaviour
{
	public UILabel label1;
	public UILabel label2;
	public UILabel label3;
	public GameObject Bomb1;
	public GameObject Bomb2;
	public GameObject Bomb3;
	public GameObject Explode1;
	public GameObject Explode2;
	public GameObject Explode3;
	public GameObject ExplodeAll;
	public GameObject ExpPlane;
	public GameObject DisableAll;
	public GameObject obj;
	public BoxCollider Box1;
	public BoxCollider Box2;
	public BoxCollider Box3;
	private string Intro1 = "发现3处炸药放置点，将炸药分别安放置对应位置(未完成)";
	private string Intro1Complete = "放置炸药包完成，炸药即将引爆。(未完成)";
	private string Intro2 = "成功炸毁目标，请从安全门离开。(完成)";
	private int PutBombCount;
	public void Start()
	{
		// Start raises each placement collider's center to y = 2.
		Vector3 center1 = Box1.center;
		center1.y = 2;
		Box1.center = center1;
		Vector3 center2 = Box2.center;
		center2.y = 2;
		Box2.center = center2;
		Vector3 center3 = Box3.center;
		center3.y = 2;
		Box3.center = center3;
		PutBombCount = 0;
	}
	public void Update()
	{
		// Setting the count to 4 right after the check makes the explosion sequence start only
		// once, even though Update keeps polling.
		if (PutBombCount == 3)
		{
			GameCtrl.Mission.text = Intro1Complete;
			obj.animation.Play();
			PutBombCount = 4;
			// Packs go off one, two and three seconds after the third placement. The combined
			// explosion and the wrap-up are both scheduled at 3.5 seconds.
			Invoke("BombExplode1", 1f);
			Invoke("BombExplode2", 2f);
			Invoke("BombExplode3", 3f);
			Invoke("BombExplodeAll", 3.5f);
			Invoke("DisableExplode", 3.5f);
		}

	}
	public void BombExplode1()
	{
		Explode1.SetActive(true);
		Bomb1.SetActive(false);
	}
	public void BombExplode2()
	{
		Explode2.SetActive(true);
		Bomb2.SetActive(false);
	}
	public void BombExplode3()
	{
		Explode3.SetActive(true);
		Bomb3.SetActive(false);
	}
	public void BombExplodeAll()
	{
		ExplodeAll.SetActive(true);
		ExpPlane.SetActive(true);
	}
	public void DisableExplode()
	{
		DisableAll.SetActive(false);
		GameCtrl.Mission.text = Intro2;
		GameCtrl.Mission.color = Color.white;
		obj.animation.Play();
		DestroyObject(gameObject);
	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject != GameCtrl.Player)return;
		// The text is reset on every player entry, and unlike the other steps this trigger is not
		// destroyed.
		GameCtrl.Mission.text = Intro1;
		obj.animation.Play();
		
	}
	public void OnBomb1Damage()
	{
		label1.text = "炸药包一放置中......";
	}
	public void OnBomb1Died()
	{
		label1.text = "炸药包一放置完成";
		Bomb1.SetActive(true);
		// Destroying the placement collider's object keeps the placement from counting more than
		// once.
		DestroyObject(Box1.gameObject);
		PutBombCount++;
	}

	public void OnBomb2Damage()
	{
		label2.text = "炸药包二放置中......";
	}

	public void OnBomb2Died()
	{
		label2.text = "炸药包二放置完成";
		Bomb2.SetActive(true);
		DestroyObject(Box2.gameObject);
		PutBombCount++;
	}

	public void OnBomb3Damage()
	{
		label3.text = "炸药包三放置中......";
	}

	public void OnBomb3Died()
	{
		label3.text = "炸药包三放置完成";
		Bomb3.SetActive(true);
		DestroyObject(Box3.gameObject);
		PutBombCount++;
	}
}
