/*
 * Click handler that hides the assigned object, with no level change or payment.
 */
using UnityEngine;

public class LevelUpNo : MonoBehaviour {
	public GameObject obj;
	
	void  OnClick (){
		  obj.SetActive(false);
	}
}
