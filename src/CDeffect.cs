/*
 * Shows a slot-unlock countdown. Start sets the per-second fill step delta to 1 / nextSlotOpenTime
 * and shows the starting time. From one second on, LaunchProjectile runs every second to relabel,
 * shrink the sprite fill and decrement counttime. Separately, a coroutine deactivates the object
 * after nextSlotOpenTime seconds. nextSlotOpenTime must be set before Start, because zero makes
 * delta infinite.
 */
using UnityEngine;
using System.Collections;

public class CDeffect : MonoBehaviour
{

    private UISprite sprite = null;
    private UILabel label = null;
    public float nextSlotOpenTime;//格子冷却时间
    private float delta;
    private float counttime;
    private GameObject parent = null;
    private UIStorageSlot StorageSlot = null;
    private UIItemStorage Storage = null;
    void Start()
    {
        InvokeRepeating("LaunchProjectile", 1, 1);
        sprite = this.GetComponentInChildren<UISprite>();
        label = this.GetComponentInChildren<UILabel>();
        delta = 1 / nextSlotOpenTime;
        label.text = TimeFormat(nextSlotOpenTime);
        counttime = nextSlotOpenTime;
        StartCoroutine(Countdown());
    }

    IEnumerator Countdown()
    {  
        yield return new WaitForSeconds(nextSlotOpenTime/*seconds is a float*/); 
        this.gameObject.SetActive(false);
        
    }

    /// <summary>
    /// 时间计算
    /// </summary>
    private string TimeFormat(float time)
    {
        // Only the two largest units are printed. Example: 3725 s gives hour 1, minutes 2, seconds
        // 5 and day 0, so "1h2m"; 90000 s gives hour 25 and day 1, so "1d1h".
        int hour = (int)(time / 3600);
        int minutes = (int)((time - hour * 3600) / 60);
        int seconds = (int)((time - hour * 3600) % 60);
        int day = hour /24;
        string str = "";
        if (day > 0)
        {
            str = day.ToString() + "d" + (hour % 24).ToString() + "h";
        }
        else if (hour > 0)
        {
            str = hour.ToString() + "h" + minutes.ToString() + "m";
        }
        else if (minutes > 0)
        {
            str = minutes.ToString() + "m" + seconds.ToString() + "s";
        }
        else 
        {
            str = seconds.ToString() + "s";
        }
        return str;
    }

    void LaunchProjectile()
    {
        label.text = "[00e4ff]" + TimeFormat(counttime);
        // Starting from a full sprite, the fill reaches zero after nextSlotOpenTime ticks; for
        // example, 60 s takes about 0.0167 per tick.
        sprite.fillAmount -= delta;
        counttime -= 1;
    }
}
