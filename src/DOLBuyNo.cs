/*
 * Click handler that hides the assigned object, with no purchase or money change.
 */
using UnityEngine;

public class DOLBuyNo : MonoBehaviour {
	public GameObject obj;
	
	void  OnClick (){
		  obj.SetActive(false);
	}
}
