using UnityEngine;

/// <summary>
/// Hides the parent object when clicked, closing the panel that contains this button.
/// </summary>
public class Cancle : MonoBehaviour 
{
	void OnClick()
	{
		transform.parent.gameObject.SetActive(false);
	}
}
