/*
 * Potion pickup: when the character enters its trigger, it adds one to the first inventory slot,
 * hides itself, shows a message for one second, then destroys itself.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class pickupItem : MonoBehaviour
{
    public bool show;

    public pickupItem()
    {
    }

    public virtual void Start()
    {
        show = false;
    }

    public virtual void Update()
    {
    }

    public virtual IEnumerator OnTriggerEnter(Collider col)
    {
        // Only the character's first entry picks the potion up and shows the message.
        if (col.gameObject.tag == "character" && !show)
        {
            show = true;
            // Slot 0 holds the potion count.
            Inventory.inventoryArray[0] = Inventory.inventoryArray[0] + 1;
            gameObject.renderer.enabled = false;
            // Unity runs an IEnumerator OnTriggerEnter as a coroutine, so this wait keeps OnGUI's
            // message up for one second before the object is destroyed.
            yield return new WaitForSeconds(1);
            UnityEngine.Object.Destroy(gameObject);
        }
        yield break;
    }

    public virtual void OnGUI()
    {
        if (show)
        {
            Debug.Log("item picked");
            GUI.Label(new Rect(Screen.width / 2, Screen.height / 2 + 230, 250, 25), "You've picked up a potion");
        }
    }

    public virtual void Main()
    {
    }
}
