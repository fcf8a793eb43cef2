/*
 * Shows a pooled text tooltip. show takes an instance from the pool, sets the text, sizes the
 * background from the label, and positions it. Each instance listens for "TOUCH_UI" and, on the
 * first one, unregisters and returns itself to the pool. The _listening flag keeps show and Start
 * from registering the handler twice.
 */
using PrireLin.Managers;
using UnityEngine;

internal class TextTip : MonoBehaviour
{
    public UISprite BG;
    public UILabel contentLab;

    private bool _listening;

    private void Start()
    {
        _Listen();
    }

    private void _Listen()
    {
        if (_listening) return;
        _listening = true;
        EventManager.instance.AddEventListener(EventManager.instance, "TOUCH_UI", _RemoveTips);
    }

    private void _RemoveTips(params object[] args)
    {
        // Unregisters before recycling, so a reused instance starts without a stale listener.
        EventManager.instance.RemoveEventListener(EventManager.instance, "TOUCH_UI", _RemoveTips);
        _listening = false;
        Pool.Recycle(gameObject);
    }

    public static TextTip show(string text, Transform parent, Vector3 pos, bool isCenter = false)
    {
        var t = Pool.Get("UI/Prefab/Common/TextTip", parent);
        TextTip tip = t.GetComponent<TextTip>();
        tip._Listen();
        tip.contentLab.text = text;
        // The background pads the label by 40 in width and 50 in height: a 200x30 label gives a
        // 240x80 background.
        tip.BG.width = tip.contentLab.width + 40;
        tip.BG.height = tip.contentLab.height + 50;
        tip.gameObject.transform.position = pos;
        Vector3 vec = Scene.Instance.uiCamera2D.WorldToScreenPoint(pos);

        // Shifts left by the background width when the right edge would pass 1270: x 1100 with
        // width 240 moves to 860.
        if (vec.x + tip.BG.width > 1270)
        {
            vec += Vector3.left * tip.BG.width;
        }
        // Fires when y < height + 10; with height 80 and y 50, the tip moves up 60, to y 110.
        if ((720 - vec.y + tip.BG.height) > 710)
        {
            vec += Vector3.up * (tip.BG.height - 20);
        }
        if (isCenter)
        {
            // Centered mode ignores the adjusted screen point and places the tip relative to its
            // parent.
            tip.gameObject.transform.localPosition = new Vector3(-tip.BG.width / 2, tip.BG.height, 0);
        }
        else
        {
            Vector3 newpos = Scene.Instance.uiCamera2D.ScreenToWorldPoint(vec);
            tip.gameObject.transform.position = newpos;
        }
        return tip;
    }
}
