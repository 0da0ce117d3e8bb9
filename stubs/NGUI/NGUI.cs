// Stand-in for the NGUI library's widgets (global namespace): the members the game scripts read and
// set. Nothing is drawn; clicks, presses and drags reach scripts as the messages OnClick, OnPress and
// OnDrag(Vector2) that the host sends.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIAtlas : MonoBehaviour
{
	[System.Serializable]
	public class Sprite
	{
		public string name = "";
		public Rect outer;
	}
	public List<Sprite> spriteList = new List<Sprite>();
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName = "";
	public float fillAmount = 1;
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}

public class UIScrollBar : MonoBehaviour
{
	public float scrollValue;
}

public class UICamera : MonoBehaviour
{
	/// <summary>The camera of the UI event being handled; the host sets it.</summary>
	public static Camera currentCamera;
}
