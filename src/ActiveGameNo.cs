/*
 * Hides the given object and reloads scene Lv0_1 when clicked.
 */
using UnityEngine;

public class ActiveGameNo : MonoBehaviour 
{
	public GameObject obj;
	void OnClick()
	{
		obj.SetActive (false);
		Application.LoadLevel("Lv0_1");
	}
}
