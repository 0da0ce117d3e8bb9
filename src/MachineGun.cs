/*
 * Button handler that asks the parent's TotalType to show only gun category 1.
 */
using UnityEngine;

[System.Serializable]
public class MachineGun : MonoBehaviour {
	public virtual void OnClick(){
		GameObject obj = gameObject.transform.parent.gameObject;
		TotalType type = obj.GetComponent<TotalType>();
		type.SetType(1);
	}
	
}
