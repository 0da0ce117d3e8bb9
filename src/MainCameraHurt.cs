using UnityEngine;

[System.Serializable]
public class MainCameraHurt : MonoBehaviour
{
	public Transform HurtUI;
	
	// Use this for initialization
	public void Start ()
	{

	}
	
	public void OnDamage ()
	{
		HurtUI.gameObject.SetActive(true);
		// The hurt overlay flashes for 0.2 seconds, and each hit schedules another hide.
		Invoke("Hidden", 0.2f);
	} 

	
	public void Hidden()
	{
		HurtUI.gameObject.SetActive(false);
	}
	
	
	// Update is called once per frame
	public void Update ()
	{
		if(HurtUI.gameObject.active)
		{			
		}
	}
}
