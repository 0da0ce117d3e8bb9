using UnityEngine;

/// <summary>
/// Sets the label to "1" once at start. It never updates after that.
/// </summary>
[System.Serializable]
public class Level : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
		UILabel lb = gameObject.GetComponent<UILabel>();
		lb.text = "1";
	}
}
