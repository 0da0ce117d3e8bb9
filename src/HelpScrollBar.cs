/*
 * Each frame, maps the scroll bar's value onto ScrollObject's local y between MinPosition and
 * MaxPosition, keeping its x and z.
 */
using UnityEngine;

[System.Serializable]
public class HelpScrollBar : MonoBehaviour
{
	public Transform ScrollObject;
	public float MaxPosition;
	public float MinPosition;
	private UIScrollBar mScrollBar;
	
	public void Start ()
	{
		mScrollBar = GetComponent<UIScrollBar>();
	}
	
	public void Update ()
	{
		float currentScrollValue = mScrollBar.scrollValue;
		float length = Mathf.Abs (MaxPosition - MinPosition);
		length*=currentScrollValue;
		// e.g. Min 0, Max 200 and scroll 0.25 give y 50.
		float showPos = MinPosition + length;
		float posX = ScrollObject.localPosition.x;
		float posZ = ScrollObject.localPosition.z;
		ScrollObject.localPosition = new Vector3 (posX, showPos, posZ);
	}
}
