/*
 * Container that switches between ApplyAreaView and JoinAreaFightView when manor info arrives
 * through GET_GUILD_MANOR_INFO_COMP. It also shows a help page in place of whichever view is
 * visible. The listener is held from Start until OnDestroy.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;
using NetProtocol;
using Config;
using UnityEngine;


public class GuildAreaView : MonoBehaviour
{
    public ApplyAreaView applyView;
    public JoinAreaFightView joinView;
    public GameObject helpObj;
    public UIButton BtnHelp;
    public UIButton BtnHelpClose;
    GameObject lastActiveView;

    // Use this for initialization
    void Start()
    {
        Pool.GetComponent<UIEventListener>(BtnHelp).onClick = OnClickHelp;
        Pool.GetComponent<UIEventListener>(BtnHelpClose).onClick = OnClickHelp;
        EventManager.instance.AddEventListener(EventManager.instance, "GET_GUILD_MANOR_INFO_COMP", UpdateGuildManorInfoList);
    }

    void OnDestroy()
    {
        EventManager.instance.RemoveEventListener(EventManager.instance, "GET_GUILD_MANOR_INFO_COMP", UpdateGuildManorInfoList);
    }

    void OnClickHelp(GameObject go)
    {
        // The sub-view is captured only while help is opening; if both views are active, the join
        // view wins.
        if (!helpObj.activeInHierarchy)
        {
            if (applyView.gameObject.activeInHierarchy)
            {
                lastActiveView = applyView.gameObject;
            }
            if (joinView.gameObject.activeInHierarchy)
            {
                lastActiveView = joinView.gameObject;
            }
        }
        helpObj.SetActive(!helpObj.activeInHierarchy);

        // Trace: with apply shown, a click turns help on, hides apply and keeps it in
        // lastActiveView. A second click turns help off and shows apply again, and the reference
        // is then cleared because apply is active.
        if (lastActiveView != null)
        {
            lastActiveView.SetActive(!helpObj.activeInHierarchy);
        }
        if (lastActiveView != null && lastActiveView.activeInHierarchy)
        {
            lastActiveView = null;
        }
    }

    void UpdateGuildManorInfoList(params object[] args)
    {
        GuildManorInfoResp data = args[0] as GuildManorInfoResp;
        // A positive manor_id sends the whole response to the join view; otherwise the manor list
        // goes to the apply view.
        if (data.manor_id > 0)
        {
            applyView.gameObject.SetActive(false);
            joinView.gameObject.SetActive(true);
            joinView.SetData(data);
        }
        else
        {
            applyView.gameObject.SetActive(true);
            applyView.SetData(data.manor_info);
            joinView.gameObject.SetActive(false);
        }
    }
}
