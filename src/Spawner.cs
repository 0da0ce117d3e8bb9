using UnityEngine;

/// <summary>
/// Makes and removes the copies of prefabs that guns, bullets and deaths leave behind.
/// </summary>
public static class Spawner
{
	public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation)
	{
		GameObject obj = (GameObject)Object.Instantiate(prefab, position, rotation);
		obj.SetActive(true);
		return obj;
	}

	public static void Destroy(GameObject obj)
	{
		Object.Destroy(obj);
	}
}
