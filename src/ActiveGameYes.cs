/*
 * At start it registers its object and the scene's AiSpawnerManager with GameCtrl and disables
 * that spawner. On click it sends order code 7 to the Android Java activity through that class's
 * static payWrapperMM object.
 */
using UnityEngine;

public class ActiveGameYes : MonoBehaviour {

	public GameObject obj;
	private AiSpawnerManager AiMan;
	// Use this for initialization
	void Start () 
	{
		GameCtrl.ActiveGameObj = obj;

		AiMan = (AiSpawnerManager)FindObjectOfType(typeof(AiSpawnerManager));
		GameCtrl.ActiveGameAiMan = AiMan;
		GameCtrl.UnLockGameYes = true;
		// FindObjectOfType returns null in scenes without a spawner, so the spawner is only
		// disabled when one was found.
		if(AiMan)
			AiMan.gameObject.SetActive(false);
	}
	
	void OnClick()
	{
		AndroidJavaClass _jc = new AndroidJavaClass("com.TordaNix.TransgeneWarrior.CustomUnityPlayerActivity");
		
	    AndroidJavaObject _jo = _jc.GetStatic<AndroidJavaObject>("payWrapperMM");
		
        _jo.Call("Unity_Order",7);
	}
}
