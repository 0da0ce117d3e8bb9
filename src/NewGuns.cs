/*
 * Badge that hides itself once the player owns every gun index listed in Type, and shows while any
 * of them is missing. An empty Type leaves the flag true and hides it.
 */
using UnityEngine;

[System.Serializable]
public class NewGuns : MonoBehaviour {

	public int[] Type;
	MainGuns gun;	
	// Use this for initialization
	public virtual void Start () {
		GameObject obj = GameCtrl.Player;
		gun = obj.GetComponent<MainGuns>();	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		bool isnewGuns = true;
		for(int i = 0;i<Type.Length;i++){
			// One missing gun is enough to keep the badge visible.
			if(gun.HaveGuns[Type[i]]==false){					
				isnewGuns = false;
			}
		}
		if(isnewGuns)this.gameObject.SetActive(false);
		else this.gameObject.SetActive(true);
	}
}
