/*
 * Drives one card in the swipeable level-selection list; all cards share a ChooseLvReal whose
 * list_DefaultIndex is the target slot from 0 to 7. Start picks the first slot from
 * GameCtrl.WitchLevel or from the lock table. A drag records a direction, and the next press
 * applies it as one step. Update enlarges the selected card and shows its lock icon. Clicking a
 * focused, unlocked card loads its scene, while clicking a locked one either sends a Java-side
 * order or opens the coin unlock dialog handled by DOLUnLockLv.
 */
using UnityEngine;

public class ChooseLv : MonoBehaviour 
{
	public ChooseLvReal Real;
	public int Index;
	public UISprite Sprite;
	public GameObject LockSprite;
	public string LvString;
	public int UnLockDOL;
	public int UnLockRMB;

	bool isTouch;
	bool isRight;
	bool isLeft;
	bool isOnDrag;
	bool isLock = true;
	string BuyStrDOL = "解锁关卡需要$: ";
	string NoMoney = "。金币不够！";
	MainItem item;
	// Use this for initialization
	void Start () 
	{
		isLock = true;
		// A remembered level name maps straight to its slot; names other than the eight listed
		// leave the index unchanged.
		if(!string.IsNullOrEmpty(GameCtrl.WitchLevel))
		{
			string tagLv = GameCtrl.WitchLevel;
			if(tagLv == "Lv2_2a")
				Real.list_DefaultIndex = 0;
			else if(tagLv == "Lv2_2b")
				Real.list_DefaultIndex = 1;
			else if(tagLv == "Lv2_2c")
				Real.list_DefaultIndex = 2;
			else if(tagLv == "Lv2_2d")
				Real.list_DefaultIndex = 3;
			else if(tagLv == "Lv2_3a")
				Real.list_DefaultIndex = 4;
			else if(tagLv == "Lv2_3b")
				Real.list_DefaultIndex = 5;
			else if(tagLv == "Lv2_3c")
				Real.list_DefaultIndex = 6;
			else if(tagLv == "Lv2_3d")
				Real.list_DefaultIndex = 7;
		}
		else
		{
			// Otherwise the slot before the first false entry in GameCtrl.LockLevel is chosen; for
			// example, [true,true,false,...] gives index 1. If entry 0 is false, or no entry is,
			// tagIndex stays 0 and the index becomes -1, which ResetMovePoint ignores.
			int tagIndex = 0;
			for(int i=0;i<GameCtrl.LockLevel.Length;i++)
			{
				if(!GameCtrl.LockLevel[i])
				{
					tagIndex = i;
					break;
				}
			}
			Real.list_DefaultIndex = tagIndex -1;
		}
		ResetMovePoint();
        GameObject tagChara = GameCtrl.Player;
        item = tagChara.GetComponent<MainItem>();
	}
	void OnDrag(Vector2 delta)
	{
		// Only the first drag event of a touch is classified, because isTouch blocks later ones
		// until OnPress clears it. A movement within ±0.5 on x marks the touch without choosing a
		// direction.
		if(!isTouch)
		{
			if(delta.x > 0.5f)
			{
				isRight = true;
				isOnDrag = true;
			}
			else if(delta.x < -0.5f)
			{
				isLeft = true;
				isOnDrag = true;
			}
			isTouch = true;
		}
	}
	/// <summary>
	/// A left swipe moves forward one slot and a right swipe moves back one, kept within 0–7; all
	/// drag flags are then cleared for the next touch.
	/// </summary>
	void OnPress()
	{
		if(Real.list_DefaultIndex < 7 && isLeft)
		{
			Real.list_DefaultIndex ++;
		}
		if(Real.list_DefaultIndex > 0 && isRight)
		{
			Real.list_DefaultIndex --;
		}
		ResetMovePoint();
		isTouch = false;
		isLeft = false;
		isRight = false;
		isOnDrag = false;
	}

	// Update is called once per frame
	void Update () 
	{
		// Index -1 marks a card without a slot, so it gets no highlight and no lock display.
		if(Index == -1)
			return;
		// The selected card draws above the others and at 0.9 scale instead of 0.7.
		if(Index == Real.list_DefaultIndex)
		{
			Sprite.depth = 1;
			transform.localScale = new Vector3(0.9f,0.9f,0);
		}
		else
		{
			Sprite.depth = 0;
			transform.localScale = new Vector3(0.7f,0.7f,0);
		}
		// In this table, a true LockLevel entry means the level is unlocked.
		if(GameCtrl.LockLevel[Index])
			isLock = false;
		else 
			isLock = true;
		if(isLock)
			LockSprite.SetActive(true);
		else
			LockSprite.SetActive(false);
	}
	
	void OnClick()
	{
		// A click that ends a drag only clears the flag, so a swipe does not also select a card.
		if(!isOnDrag)
		{
			// Loading needs the card to be both the target slot and the slot ChooseLvReal.Update
			// reports as settled, so a click made during the slide only selects.
			if(Index != -1 && Index == Real.list_currentIndex && !isLock && Real.list_currentIndex == Real.list_DefaultIndex)
			{
				Real.LoadLevel(LvString);
			}
			if(isLock)
			{

				// A positive UnLockRMB takes precedence over a coin price; only Lv2_3c and Lv2_3d
				// send an order code (25 and 26), and any other level does nothing here.
				if(UnLockRMB > 0)
				{
					//RMB type
					if(GameCtrl.CanLockLv(LvString))
					{
						AndroidJavaClass _jc = new AndroidJavaClass("com.TordaNix.TransgeneWarrior.CustomUnityPlayerActivity");
					
				    	AndroidJavaObject _jo = _jc.GetStatic<AndroidJavaObject>("payWrapperMM");
						
						if(LvString == "Lv2_3c")
					        _jo.Call("Unity_Order",25);
						else if(LvString == "Lv2_3d")
							_jo.Call("Unity_Order",26);
					}
				}
				else if(UnLockDOL > 0 && !Real.UnLockYesOrNo.activeSelf)
				{
					//DOL type
					if(GameCtrl.CanLockLv(LvString))
					{	
						// The dialog opens even when coins fall short, because DOLUnLockLv checks
						// the money again before charging. The active-dialog test on the branch
						// above stops a second click from overwriting the dialog's price and
						// level.
						if(item.Money >= UnLockDOL)
							Real.UnLockLabel.text = BuyStrDOL + UnLockDOL + "。";
						else
							Real.UnLockLabel.text = BuyStrDOL + UnLockDOL + NoMoney;
						// DOLUnLockLv reads these two fields when the unlock is confirmed.
						Real.UnLockDOL.mMoney = UnLockDOL;
						Real.UnLockDOL.LvName = LvString;
						Real.UnLockYesOrNo.SetActive(true);
					}
				}
			}
			// Any click on a card with a slot, locked or not, makes that card the selection
			// target.
			if(Index != -1)
				Real.list_DefaultIndex = Index;
		}
		else
		{
			isOnDrag = false;
		}
		ResetMovePoint();
	}

	/// <summary>
	/// Moves the indicator dot to a fixed x position for slots 0–7; any other index, such as -1,
	/// leaves the dot where it was.
	/// </summary>
	public virtual void ResetMovePoint()
	{
		int index = Real.list_DefaultIndex;
		if(index == 0)
			Real.MovePoint.transform.localPosition = new Vector3(-142,1);
		else if(index == 1)
			Real.MovePoint.transform.localPosition = new Vector3(-100,1);
		else if(index == 2)
			Real.MovePoint.transform.localPosition = new Vector3(-58,1);
		else if(index == 3)
			Real.MovePoint.transform.localPosition = new Vector3(-18,1);
		else if(index == 4)
			Real.MovePoint.transform.localPosition = new Vector3(23,1);
		else if(index == 5)
			Real.MovePoint.transform.localPosition = new Vector3(64,1);
		else if(index == 6)
			Real.MovePoint.transform.localPosition = new Vector3(107,1);
		else if(index == 7)
			Real.MovePoint.transform.localPosition = new Vector3(147,1);
	}

}
