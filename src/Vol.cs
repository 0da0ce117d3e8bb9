using UnityEngine;

/// <summary>
/// Copies the slider value to the global listener volume every frame.
/// </summary>
[System.Serializable]
public class Vol : MonoBehaviour {

	// Use this for initialization
	public void Awake () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
		UISlider mUIslider = gameObject.GetComponent<UISlider>();

		// Without a UISlider on this object the volume is left untouched.
		if(mUIslider != null)
		AudioListener.volume = mUIslider.sliderValue;
	}
}
