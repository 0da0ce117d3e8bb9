/*
 * A pickup that destroys itself 20 seconds after Start. When the GameCtrl.Player object enters its
 * trigger, it adds one AutoReLive charge to the player's MainItem, saves, reports its position to
 * GameInfo and destroys itself.
 */
using UnityEngine;
[System.Serializable]
public class AutoRelive : MonoBehaviour
{
    private float time;

    public virtual void Start()
    {
        time = Time.time; 
    }

    public virtual void Update()
    {
        if(Time.time - time > 20)
            DestroyObject(gameObject);
    }
    public virtual void OnTriggerEnter(Collider other)
    {
        GameObject Player = GameCtrl.Player;

        if (Player == other.gameObject)
        {
            MainItem ItemComponent = Player.GetComponent<MainItem>();
            GameObject InfoObj = GameObject.Find("GameInfo");
            // If either is missing, nothing changes and the pickup stays.
            if (ItemComponent && InfoObj)
            {
                ItemComponent.AutoReLive += 1;
                GameCtrl.SaveAll();
                GameInfo InfoData = InfoObj.GetComponent<GameInfo>();
                InfoData.SetPosition(transform.position, "拾取生命源");    
                DestroyObject(gameObject);
            }
        }
    }
}
