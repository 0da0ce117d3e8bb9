/*
 * At start, sets its label to a random Tips entry; the integer form of Random.Range excludes the
 * upper bound, so count itself is never picked.
 */
using UnityEngine;

public class ChooseLvTips : MonoBehaviour 
{
	public string[] Tips;
	
	// Use this for initialization
	void Start () 
	{
		UILabel tagTip = GetComponent<UILabel>();
		tagTip.text = ChooseTip();
	}
	
	public virtual string ChooseTip()
	{
		int count = Tips.Length;
		int index = Random.Range(0, count);
		return Tips[index];
	}
}
