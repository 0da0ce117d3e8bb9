using UnityEngine;

public class SignUpUI : MonoBehaviour
{
	public GameObject[] SignUpObj;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Seven daily sign-in marks; SignUpObj and GameCtrl.SignUp must each hold at least seven
		// entries, or this throws every frame.
		for(int i=0;i!=7;i++)
		{
			if(GameCtrl.SignUp[i])
				SignUpObj[i].SetActive(true);
			else
				SignUpObj[i].SetActive(false);
		}
	}
}
