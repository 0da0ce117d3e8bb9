/*
 * A bullet that moves forward each frame and is returned through Spawner.Destroy once its lifetime
 * or travel budget runs out. It is also returned when it touches any non-trigger collider outside
 * layer 9 within 1 unit. Touched colliders with Health take damageAmount from the reverse of its
 * flight direction, and an explosion spawns at impact.
 */
using UnityEngine;
[System.Serializable]
public class SimpleBullet : MonoBehaviour
{
    public float speed = 10;
    
    public float lifeTime = 0.5f;
    
    public float dist = 10000;
    
    public GameObject explosionPrefab;
    
    public float damageAmount = 5;

    private float spawnTime;
    private Transform tr;
    /// <summary>
    /// Runs on every enable, so a reused instance restarts its lifetime timer.
    /// </summary>
    public virtual void OnEnable()
    {
        tr = transform;
        spawnTime = Time.time;
    }

    public virtual void Update()
    {
        tr.position += tr.forward * speed * Time.deltaTime;

        // dist is the remaining travel budget; e.g. speed 10 over a 0.02 s frame uses 0.2.
        dist -= speed * Time.deltaTime;
        
        if (Time.time > spawnTime + lifeTime || dist < 0)
            Spawner.Destroy(gameObject);
        
        Collider[] cols = Physics.OverlapSphere(tr.position, 1);
        bool destroy = false;
        
        foreach (Collider col in cols)
        {
            if (col.isTrigger || col.gameObject.layer == 9)
                continue;

            Health col_Health = col.GetComponent<Health>();
            if (col_Health)
                col_Health.OnDamage(damageAmount, -tr.forward);
            
            destroy = true;
        }
        
        if (destroy)
        {
            Spawner.Destroy(gameObject);
            
            if (explosionPrefab)
                Spawner.Spawn(explosionPrefab, transform.position, transform.rotation);
        }
    }
}
