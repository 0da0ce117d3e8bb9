/*
 * Shows one gun category panel at a time. SetType activates TypeGuns[type], deactivates all the
 * others, and records type in mType. A type outside the array hides every panel.
 */
using UnityEngine;

[System.Serializable]
public class TotalType : MonoBehaviour {

	public GameObject[] TypeGuns;
	[HideInInspector]
	public int mType;
	public virtual void SetType(int type){
		for(int i=0;i<TypeGuns.Length;i++){
			if(i == type)
				TypeGuns[i].SetActive(true);
			else
				TypeGuns[i].SetActive(false);
		}
		mType = type;
	}
}
