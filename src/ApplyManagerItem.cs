/*
 * One row in the guild applicant list, bound to an InvoterInfo through SetData. The accept and
 * deny buttons send the applicant's id to GuildCommand as a one-element array, for APPLY_PASS or
 * APPLY_REJECT. The info button first reports the row through OnItemSelected and then requests the
 * player's details. SetData must run before any click, since every handler reads info.id.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;
using NetProtocol;
using Config;
using System;
using UnityEngine;


public class ApplyManagerItem : MonoBehaviour
{
    public UILabel txtName;
    public UILabel txtLV;
    public UILabel txtCareer;
    public UILabel txtApplyTime;
    public UILabel txtFight;
    public InvoterInfo info;
    public UIButton btnAccept;
    public UIButton btnDeny;
    public UIButton btnInfo;
    public UISprite spSelect;
    public UISprite[] nVipList;
    public UISprite nCard;
    public UIGrid nGrid;
    /// <summary>
    /// Invoked with this row just before the player-detail request is sent.
    /// </summary>
    public Action<ApplyManagerItem> OnItemSelected;
	// Use this for initialization
    void Start() 
    {
        spSelect.gameObject.SetActive(false);
        Pool.GetComponent<UIEventListener>(btnAccept).onClick = OnClickbtnAccept;
        Pool.GetComponent<UIEventListener>(btnDeny).onClick = OnClickbtnDeny;
        Pool.GetComponent<UIEventListener>(btnInfo).onClick = OnClickbtnShowInfo;
    }

    /// <summary>
    /// 显示触发事件的角色信息
    /// </summary>
    void OnClickbtnShowInfo(GameObject go)
    {
        if (OnItemSelected != null)
        {
            OnItemSelected(this);
        }
        Facade.Instance.SendNotification("CHECKPLAYER_REQ_TARGET_DATA", info.id);
    }

    void OnClickbtnAccept(GameObject go)
    {
        Facade.Instance.SendNotification(GuildCommand.NAME, new long[]{info.id}, "APPLY_PASS");
    }

    void OnClickbtnDeny(GameObject go)
    {
        Facade.Instance.SendNotification(GuildCommand.NAME, new long[]{info.id}, "APPLY_REJECT");
    }

    public void SetData(InvoterInfo invoterInfo)
    {
        info = invoterInfo;
        txtName.text = info.name;
        txtLV.text = info.level.ToString();
        // Career text comes from the key "career" plus the number, so career 2 looks up "career2".
        txtCareer.text = OTManager.Get("career"+info.career);
        txtFight.text = info.power.ToString();

        btnAccept.enabled = ManagerTemplate<GuildManager>.instance.CanEditApplied();
        btnDeny.enabled = ManagerTemplate<GuildManager>.instance.CanEditApplied();

        // Seconds are added to the Unix epoch shifted forward eight hours, so a time of 86400
        // shows as 1970-01-02.
        DateTime startTime = DateTime.Parse("1970-1-1 8:00:00");
        DateTime applyTime = startTime.AddSeconds(invoterInfo.time);
        txtApplyTime.text = applyTime.ToString("yyyy-MM-dd"); ;

        ManagerTemplate<VipManager>.instance.GetPlayerVipAndCardInfo(invoterInfo.vip, invoterInfo.card, nGrid, nVipList, nCard);
    }

}
