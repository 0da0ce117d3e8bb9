/*
 * Tracks an object's hit points. OnDamage subtracts damage and spends MainItem charges below 20%
 * health and on lethal hits. Otherwise it marks the object dead, signals dieSignals, places a
 * scorch mark and the item rolled in Start on the ground below, and pays the player experience.
 * Start also caches the player's MainExp and MainGuns for non-player objects. Regeneration is a
 * coroutine that runs while the component is enabled: Start disables it, OnDamage enables it when
 * regenerateSpeed is positive, OnEnable starts Regenerate, and Regenerate disables the component
 * once health is full.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Health : MonoBehaviour
{
    public float maxHealth = 100;
    
    public float health = 100;
    
    /// <summary>
    /// Amount added per regeneration step, roughly once a second; zero turns regeneration off.
    /// </summary>
    public float regenerateSpeed = 0;
    
    public bool invincible = false;
    
    public bool dead = false;
    
    public GameObject damagePrefab;
    public Transform damageEffectTransform;
    public float damageEffectMultiplier = 1;
    public bool damageEffectCentered = true;
    
    public GameObject scorchMarkPrefab;
    private GameObject scorchMark;
    
    public GameObject[] ItemPrefab;
    private GameObject Item;
    /// <summary>
    /// Percent chances from 0 to 100, paired by index with ItemPrefab, so both arrays need the same
    /// length.
    /// </summary>
    public int[] PerForBorn;
    /// <summary>
    /// Experience given to the player's MainExp when this object dies.
    /// </summary>
    public int Exp = 0;
    private MainExp playerExp;
    private MainGuns playerGuns;
    
    public SignalSender damageSignals;
    
    public SignalSender dieSignals;

    private float lastDamageTime = 0;
    private ParticleEmitter damageEffect;
    private float damageEffectCenterYOffset;
    private float colliderRadiusHeuristic = 1;

    /// <summary>
    /// Fractional bonus applied to a dropped GoldPlus item's Money; reset to 0 at the end of Start.
    /// </summary>
    [HideInInspector]
    public float mGoldPlus = 0;

    private MainItem item;
    public virtual void Start()
    {
        // Starts disabled so the Regenerate loop ends; OnDamage enables it again when
        // regenerateSpeed is positive.
        enabled = false;
        
        if (damagePrefab)
        {
            if (damageEffectTransform == null)
                damageEffectTransform = transform;
            
            GameObject effectObject = Spawner.Spawn(damagePrefab, Vector3.zero, Quaternion.identity);
            effectObject.transform.parent = damageEffectTransform;
            effectObject.transform.localPosition = Vector3.zero;
            
            damageEffect = effectObject.particleEmitter;
            
            Vector2 flatSize = new Vector2(collider.bounds.extents.x, collider.bounds.extents.z);

            // Half the diagonal of the horizontal extents, e.g. extents x 3 and z 4 give 5 * 0.5 =
            // 2.5, used to push a non-centered effect out toward the hit side.
            colliderRadiusHeuristic = flatSize.magnitude * 0.5f;
            damageEffectCenterYOffset = collider.bounds.extents.y;
        }
        
        if (scorchMarkPrefab)
        {
            scorchMark = (GameObject) Instantiate(scorchMarkPrefab, Vector3.zero, Quaternion.identity);
            scorchMark.SetActive(false);
        }


        item = gameObject.GetComponent<MainItem>();
	
        if (ItemPrefab.Length > 0)
        {
            // A mismatch logs an error and returns, which also skips the player lookup and the
            // mGoldPlus reset below, so playerExp stays unset.
            if (ItemPrefab.Length != PerForBorn.Length)
            {
                Debug.LogError(this.gameObject.name + " Item Prefab count don't equal to PerForBorn");
                return;
            }
            // Entries are tried in order and the first success wins. With PerForBorn {30, 50}, the
            // first item drops 30% of the time, the second 70% * 50% = 35%, and nothing 35%. The
            // integer Random.Range gives 0 to 99, so 100 always succeeds and 0 never does.
            for (int i = 0; i < PerForBorn.Length; i++)
            {
                int rate = Random.Range(0, 100);
                if (rate < PerForBorn[i])
                {
                    Item = (GameObject)Instantiate(ItemPrefab[i], Vector3.zero, Quaternion.identity);
                    Item.SetActive(false);
                    break;
                }
            }
        }
	
        GameObject PlayerObj = GameCtrl.Player;
        // Only non-player objects cache the player's components, so the player's own death gives
        // no experience.
        if (this.gameObject != PlayerObj)
        {
            playerExp = PlayerObj.GetComponent<MainExp>();
            playerGuns = PlayerObj.GetComponent<MainGuns>();
        }

        mGoldPlus = 0;
    }

    public virtual void OnDamage(float amount, Vector3 fromDirection)
    {
        if (invincible) return;

        if (dead) return;

        if (amount <= 0) return;

        // Each damaging hit on a layer 9 object gives the player's guns 1 experience, whatever the
        // amount.
        if (playerGuns && gameObject.layer == 9)
            playerGuns.AddExp(1);
		
        health -= amount;
        
        damageSignals.SendSignals(this);
        
        lastDamageTime = Time.time;

        // HurtData sums damage taken by the Player-tagged object, truncated to int after each
        // addition.
        if (gameObject.tag == "Player")
            EndUIStatistics.HurtData = (int)(EndUIStatistics.HurtData + amount);
        
        // Enabling a disabled component fires OnEnable, which starts Regenerate; lastDamageTime
        // above delays healing by 3 seconds.
        if (regenerateSpeed > 0)
            enabled = true;
        
        if (damageEffect)
        {
            damageEffect.transform.rotation = Quaternion.LookRotation(fromDirection, Vector3.up);
            
            if (!damageEffectCentered)
            {
                Vector3 horizontalNormal = fromDirection;
                horizontalNormal.y = 0;
                // Lifts the effect to the collider's top extent and moves it out along the
                // flattened incoming direction by colliderRadiusHeuristic.
                damageEffect.transform.position = transform.position + Vector3.up * damageEffectCenterYOffset + colliderRadiusHeuristic * horizontalNormal;
            }
            
            damageEffect.Emit();
        }
		
        // Checked on every damaging hit while below 20%, e.g. health 15 of 100 gives 0.15, so each
        // further hit spends another charge while one remains.
        if (health / maxHealth < 0.2f && item != null)
        {
            if (item.TwentyPerHp > 0)
            {
                item.TwentyPerHp -= 1;
                GameCtrl.SaveAll();
                Regenerate10Seconds ren = gameObject.GetComponent<Regenerate10Seconds>();
                if (ren != null)
                    ren.enabled = true;
            }
            if (item.TwentyPerSpeed > 0)
            {
                item.TwentyPerSpeed -= 1;
                GameCtrl.SaveAll();
                SpeedFast2Seconds spe = gameObject.GetComponent<SpeedFast2Seconds>();
                if (spe != null)
                    spe.enabled = true;
            }
        }
		
        if (health <= 0)
        {
            // A remaining AutoReLive charge turns a lethal hit into a full heal with
            // Invincible5Seconds enabled; dead is never set on this path.
            if (item != null && item.AutoReLive > 0)
            {
                item.AutoReLive -= 1;
                GameCtrl.SaveAll();
                health = maxHealth;
                Invincible5Seconds inv = gameObject.GetComponent<Invincible5Seconds>();
                if (inv != null)
                    inv.enabled = true;
            }
            else
            {
                health = 0;
                dead = true;
                
                dieSignals.SendSignals(this);
                
                // Disabling stops regeneration. The ray below starts 0.1 above the object, points
                // 5.1 straight down and is cast with a 10-unit limit.
                enabled = false;
                RaycastHit hit = new RaycastHit();
                Vector3 startPos = transform.position - (Vector3.up * 5);
                Vector3 endPos = transform.position + (Vector3.up * 0.1f);
                Vector3 direction = startPos - endPos;
                Ray ray = new Ray(endPos, direction);
                
                if (scorchMark)
                {
                    scorchMark.SetActive(true);
                    Physics.Raycast(ray, out hit, 10);
                    // The mark sits 0.05 above the hit point with a random yaw from 0 to 90
                    // degrees.
                    scorchMark.transform.position = hit.point + (Vector3.up * 0.05f);
                    float rotateY = Random.Range(0f, 90f);
                    Vector3 euler = scorchMark.transform.eulerAngles;
                    euler.y = rotateY;
                    scorchMark.transform.eulerAngles = euler;
                }
                
                if (Item)
                {
                    // Money grows by the mGoldPlus fraction, truncated: Money 10 with mGoldPlus
                    // 0.5 becomes 15.
                    if (mGoldPlus > 0)
                    {
                        GoldPlus gold = Item.GetComponent<GoldPlus>();
                        if (gold)
                            gold.Money = (int)(gold.Money + gold.Money * mGoldPlus);
                    }
                    
                    Item.SetActive(true);
                    // The same downward ray is cast again, and the item rests 0.25 above the
                    // ground.
                    Physics.Raycast(ray, out hit, 10);
                    Item.transform.position = hit.point + (Vector3.up * 0.25f);
                    float rotateY = Random.Range(0f, 90f);
                    Vector3 euler = Item.transform.eulerAngles;
                    euler.y = rotateY;
                    Item.transform.eulerAngles = euler;
                }
                
                if (playerExp)
                    playerExp.AddExp(Exp);
                
                // Every non-player death counts as a monster, Box-tagged ones included, and boxes
                // also add to DestroyBox.
                if (gameObject.tag != "Player")
                    EndUIStatistics.MonsterAmount++;

                if (gameObject.tag == "Box")
                {
                    EndUIStatistics.DestroyBox++;
                }
            }
        }
    }

    /// <summary>
    /// Acts on the Health of GameCtrl.Player, not necessarily this component. It shows the died UI,
    /// restores the player to full health and alive, sets UnLockGameYes, then clears and
    /// deactivates the AiSpawnerManager.
    /// </summary>
    public virtual void OnPlayerDied()
    {
        if (GameCtrl.DiedUIObj)
            GameCtrl.DiedUIObj.SetActive(true);
        GameObject Player = GameCtrl.Player;
        Health playerHealth = Player.GetComponent<Health>();
        playerHealth.dead = false;
        playerHealth.health = playerHealth.maxHealth;
        GameCtrl.UnLockGameYes = true;
        AiSpawnerManager Ai = (AiSpawnerManager)FindObjectOfType(typeof(AiSpawnerManager));
        Ai.clear();
        Ai.gameObject.SetActive(false);
    }

    /// <summary>
    /// With max true, hp is added with no cap, so health can exceed maxHealth. Otherwise health
    /// already above maxHealth is left alone and the sum is clamped, e.g. 90 + 20 with max 100
    /// gives 100.
    /// </summary>
    public virtual void AddHp(float hp, bool max)
    {
        if (max)
        {
            health += hp;
        }
        else
        {
            if (health > maxHealth) return;
            
            if (health + hp > maxHealth)
            {
                health = maxHealth;
            }
            else
            {
                health += hp;
            }
        }
    
    }
    public virtual void OnEnable() { StartCoroutine(Regenerate()); }
    /// <summary>
    /// Heals regenerateSpeed only after 3 seconds without damage, then waits a frame plus one
    /// second per step. For example, speed 5 at health 97 of 100 clamps to 100, and the next pass
    /// disables the component.
    /// </summary>
    public virtual IEnumerator Regenerate()
    {
        if (regenerateSpeed > 0)
        {
            while (enabled)
            {
                if (Time.time > (lastDamageTime + 3))
                {
                    if (health >= maxHealth)
                    {
                        enabled = false;
                        // continue re-checks while (enabled), which is now false, so the coroutine
                        // ends.
                        continue;
                    }
    
                    if (health + regenerateSpeed > maxHealth)
                        health = maxHealth;
                    else
                        health += regenerateSpeed;
    
                    yield return null;
                }
                
                yield return new WaitForSeconds(1);
            }
        }    
    }
}
