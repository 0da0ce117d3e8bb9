/*
 * Each LateUpdate copies the source's world rotation, then applies the extra Euler offset in local
 * space on top of it.
 */
using UnityEngine;
[System.Serializable]
public class CopyRotation : MonoBehaviour
{
    public Transform sourceRotation;
    public Vector3 addLocalRotation;

    public virtual void LateUpdate()
    {
        transform.rotation = sourceRotation.rotation;
        transform.localRotation = transform.localRotation * Quaternion.Euler(addLocalRotation);
    }
}
