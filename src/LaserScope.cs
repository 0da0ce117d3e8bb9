using UnityEngine;

/// <summary>
/// Puts the pointer where the gun's ray hits, or at the end of its range, and draws the line to it.
/// </summary>
[System.Serializable]
public class LaserScope : MonoBehaviour
{
	public GameObject pointer;
	public float range = 50.0f;

	private PerFrameRaycast raycast;
	private LineRenderer lineRenderer;

	public virtual void Start()
	{
		raycast = GetComponent<PerFrameRaycast>();
		lineRenderer = GetComponent<LineRenderer>();
	}

	public virtual void Update()
	{
		RaycastHit hit = raycast.GetHitInfo();
		Vector3 end = hit.transform ? hit.point : transform.position + transform.forward * range;
		pointer.transform.position = end;
		lineRenderer.SetPosition(0, transform.position);
		lineRenderer.SetPosition(1, end);
	}
}
