/*
 * On click, hides the StoreUI set in the inspector and shows its MainUI.
 */
using UnityEngine;

[System.Serializable]
public class StoreCloseLv0_1 : MonoBehaviour {
	public GameObject MainUI;
	public GameObject StoreUI;
	public virtual void OnClick(){

		StoreUI.SetActive(false);
		MainUI.SetActive(true);
	}
}
