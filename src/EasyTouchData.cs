/*
 * Survives scene loads, and each frame stores in posNew how far the object moved since the
 * previous frame, or zero if it did not move.
 */
using UnityEngine;

[System.Serializable]
public class EasyTouchData : MonoBehaviour
{
	public Vector3 pos;
	public Vector3 posNew;
	
	public void Start () 
	{
		DontDestroyOnLoad(gameObject);
		pos = transform.position;
		Debug.Log(System.DateTime.Now);
	}
	
	public void Update () 
	{
		if(transform.position != pos)
		{
			posNew = transform.position - pos;
			pos = transform.position;
		}
		else
		{
			posNew = Vector3.zero;
		}
	}
}
