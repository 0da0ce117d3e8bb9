/*
 * An empty component whose Start and Update both do nothing.
 */
using UnityEngine;

[System.Serializable]
public class LevelInfo : MonoBehaviour
{

	public void Start ()
	{
	
	}
	
	public void Update ()
	{
	
	}
}
