/*
 * On click, reads the URL at the last UI hit point of this object's UILabel and passes it to the
 * registered callback. Nothing happens without a label, a URL or a callback.
 */
using System;
using UnityEngine;

public class UrlLabEvent : MonoBehaviour
{
    private Action<string> nEventBt;

    public void SetEvent(Action<string> even)
    {
        nEventBt = even;
    }

    private void OnClick()
    { 
        UILabel _lbl = GetComponent<UILabel>();
        if (_lbl != null)
        {
            string _url = _lbl.GetUrlAtPosition(UICamera.lastHit.point);
            if (!string.IsNullOrEmpty(_url) && nEventBt != null)
                nEventBt(_url);
        }
    }
}
