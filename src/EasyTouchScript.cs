/*
 * Each frame hides Obj in scenes Lv0_0 and Lv0_1 and shows it in every other scene.
 */
using UnityEngine;

[System.Serializable]
public class EasyTouchScript : MonoBehaviour
{
	public GameObject Obj; 
	public void Start ()
	{
	}
	
	public void Update ()
	{
		if(Application.loadedLevelName == "Lv0_0" || Application.loadedLevelName == "Lv0_1")
		{
			Obj.SetActive(false);
		}
		else
		{
			Obj.SetActive(true);
		}
	}
}
