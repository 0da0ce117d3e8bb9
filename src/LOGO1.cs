using UnityEngine;

/// <summary>
/// Fades a splash sprite in to 0.9 alpha, sets it fully opaque and holds it for about a second. It
/// then fades the sprite out while darkening the camera background, and finally activates lg and
/// destroys itself.
/// </summary>
public class LOGO1 : MonoBehaviour 
{
	public Camera cam;
	public GameObject lg;
	private UISprite sprite;
	private bool fadingOut;
	private bool fadeStarted;
	// Use this for initialization
	void Start () 
	{
		sprite = gameObject.GetComponent<UISprite>();
		fadingOut = false;
		fadeStarted = false;
	}
	
	public virtual void BeginSub()
	{
		fadingOut = true;
	}
	
	// Update is called once per frame
	void Update ()
	{ 
		if((sprite.color.a < 0.9f) && (!fadingOut))
		{
			float nA = sprite.color.a + Time.deltaTime;
			Color nC = sprite.color;
			nC.a = nA;
			sprite.color = nC;
		}
		else if(!fadingOut)
		{
			// This branch runs every frame until fadingOut is set, so a one-second BeginSub call
			// is queued each frame; whichever fires first starts the fade-out.
			Invoke("BeginSub",1);
			int nA = 1;
			Color nC = sprite.color;
			nC.a = nA;
			sprite.color = nC;
		}
		if(fadingOut)
		{
			if(!fadeStarted)
				fadeStarted = true;
			if((sprite.color.a > 0) )
			{
				float nA = sprite.color.a - (Time.deltaTime);
				Color nC = sprite.color;
				nC.a = nA;
				sprite.color = nC;
				// Each background color channel drops by deltaTime per frame, the same rate as the
				// sprite's alpha, so the background darkens in step with the sprite.
				float nC1 = cam.backgroundColor.r - Time.deltaTime;
				Color nCa = cam.backgroundColor;
				nCa.r = nC1;
				cam.backgroundColor = nCa;
				nC1 = cam.backgroundColor.g - Time.deltaTime;
				nCa = cam.backgroundColor;
				nCa.g = nC1;
				cam.backgroundColor = nCa;
				nC1 = cam.backgroundColor.b - Time.deltaTime;
				nCa = cam.backgroundColor;
				nCa.b = nC1;
				cam.backgroundColor = nCa;
			}
			else
			{
				lg.SetActive(true);
				int nA = 0;
				Color nC = sprite.color;
				nC.a = nA;
				sprite.color = nC;
				DestroyObject(gameObject);
			}
		}
	}
}
