using UnityEngine;

public class LOGO : MonoBehaviour
{
	public GameObject obj;
	private UISprite sprite;
	private bool fadingOut;
	public AsyncOperation async;
	// Use this for initialization
	void Start () 
	{
		sprite = gameObject.GetComponent<UISprite>();
		fadingOut = false;
		// The next scene loads in the background but is held back from activating while the logo
		// plays.
		async = Application.LoadLevelAsync("Lv0_0");
		async.allowSceneActivation = false;
	}

	public virtual void BeginSub()
	{
		fadingOut = true;
	}
	
	// Update is called once per frame
	void Update ()
	{ 
		// Fades in at one alpha unit per second, then snaps to fully opaque.
		if((sprite.color.a < 1) && (!fadingOut))
		{
			float nA = sprite.color.a + Time.deltaTime;
			Color nC = sprite.color;
			nC.a = nA;
			sprite.color = nC;
		}
		else if(!fadingOut)
		{
			// This is called on each frame until fadingOut is set, so several one-second BeginSub
			// calls are queued; the first to fire starts the fade-out.
			Invoke("BeginSub",1);
			int nA = 1;
			Color nC = sprite.color;
			nC.a = nA;
			sprite.color = nC;
		}
		if(fadingOut)
		if((sprite.color.a > 0) )
		{
			float nA = sprite.color.a - (Time.deltaTime);
			Color nC = sprite.color;
			nC.a = nA;
			sprite.color = nC;
		}
		else
		{
			// Once faded out, the alpha is pinned at zero and obj is switched on every frame after
			// that.
			int nA = 0;
			Color nC = sprite.color;
			nC.a = nA;
			sprite.color = nC;
			obj.SetActive(true);
		}
	}
}
