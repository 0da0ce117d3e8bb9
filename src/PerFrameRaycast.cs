/*
 * Each Update resets the stored hit, then casts an unlimited-length ray along this object's
 * forward axis, so GetHitInfo returns an empty hit after a miss.
 */
using UnityEngine;
[System.Serializable]
public class PerFrameRaycast : MonoBehaviour
{
    private RaycastHit hitInfo;		
    private Transform tr;		
    public virtual void Awake()
    {
        tr = transform;
    }
    public virtual void Update()
    {
        hitInfo = new RaycastHit();
        
        Physics.Raycast(tr.position, tr.forward, out hitInfo);
    }

    ///<summary>Returns the result of the last raycast</summary>		
    public virtual RaycastHit GetHitInfo()
    {
        return hitInfo;
    }
}
