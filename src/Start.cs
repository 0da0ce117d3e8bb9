using UnityEngine;

public class Start : MonoBehaviour 
{
	void OnClick()
	{
		// Opens scene "Lv0_1".
		Application.LoadLevel("Lv0_1");
	}
}
