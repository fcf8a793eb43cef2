/*
 * One row of the guild member list. SetData shows the member's name, level, combat, position,
 * contribution, career and VIP/card info. It greys the text for status 0, shows it green
 * otherwise, and shows the arrange button only for other players when the local member may
 * arrange. A static LastSelectSp, shared by all rows, tracks which row's select sprite is lit, so
 * selecting a row through AddFriend hides the previous row's highlight.
 */
using NetProtocol;
using UnityEngine;
using PrireLin.Managers;

public class MemberInfoItem : MonoBehaviour
{
    public UILabel txtName;
    public UILabel txtLV;
    public UILabel txtPosition;
    public UILabel txtContribute;
    public UILabel txtCareer;
    public UILabel txtCombat;
    public UISprite SelectSP;
    public UIButton BtnArrange;
    public UIGrid nVipGrid;
    public UISprite[] nVipList;
    public UISprite nCard;

    public MemberInfo info;
    /// <summary>
    /// Shared by every row; OnDisable on any row clears it.
    /// </summary>
    private static UISprite LastSelectSp;

    private void Start()
    {
        Pool.GetComponent<UIEventListener>(this.BtnArrange).onClick = new UIEventListener.VoidDelegate(this.OnClickButton);
    }

    private void OnClickButton(GameObject go)
    {
        // The arrange notification is sent only if arranging is allowed and this row's position
        // number is greater than the local member's; otherwise a limit tip is shown.
        if (ManagerTemplate<GuildManager>.instance.CanArrangeMember() && ((info.position > ManagerTemplate<GuildManager>.instance.memberInfo.position)))
        {
            PureMVC.Patterns.Facade.Instance.SendNotification("ARRANGE_MEMBER_POSITION", info);
        }
        else
        {
            TipsManager.ShowOTTip("guild_limit_position");
        }
    }

    internal void SetData(MemberInfo memberInfo, int rank, int pagenum)
    {
            // Reusing a row for new data drops any highlight still recorded in LastSelectSp.
            HideSelectedEffect();
        info = memberInfo;
        txtName.text = memberInfo.name;
        txtLV.text = memberInfo.level.ToString();
        txtCombat.text = memberInfo.combat.ToString();
        txtPosition.text = OTManager.Get("guild_member_position" + memberInfo.position);
        txtContribute.text = memberInfo.donate.ToString();
        txtCareer.text = OTManager.Get("career" + memberInfo.career);
        ManagerTemplate<VipManager>.instance.GetPlayerVipAndCardInfo(memberInfo.vip, memberInfo.card, this.nVipGrid, this.nVipList, this.nCard);
        if (memberInfo.status == 0)
        {
            txtName.color = Color.gray;
            txtLV.color = Color.gray;
            txtContribute.color = Color.gray;
            txtPosition.color = Color.gray;
            txtCareer.color = Color.gray;
            txtCombat.color = Color.gray;
        }
        else
        {
            txtName.color = Color.green;
            txtLV.color = Color.green;
            txtContribute.color = Color.green;
            txtCareer.color = Color.green;
            txtCombat.color = Color.green;
            txtPosition.color = Color.green;
        }
        if (ManagerTemplate<GuildManager>.instance.CanArrangeMember())
        {            
            BtnArrange.gameObject.SetActive(!(PlayerManager.me.id == info.id));
        }
        else
        {
            BtnArrange.gameObject.SetActive(false);
        }
    }

    private void OnDisable()
    {
        SelectSP.gameObject.SetActive(false);
        LastSelectSp = null;
    }

    public void AddFriend()
    {
        HideSelectedEffect();
        // Selecting the player's own row hides the old highlight, but lights nothing and requests
        // no info.
        if (PlayerManager.me.id == info.id)
        {
            return;
        }
        LastSelectSp = this.SelectSP;
        SelectSP.gameObject.SetActive(true);
        ManagerTemplate<PlayerManager>.instance.ReqOtherPlayerInfo(info.id);        
    }

    /// <summary>
    /// Checks activeInHierarchy so that a highlight already hidden is not switched off again, then
    /// forgets it.
    /// </summary>
    private void HideSelectedEffect()
    {
        if ((LastSelectSp != null) && LastSelectSp.gameObject.activeInHierarchy)
        {
            LastSelectSp.gameObject.SetActive(false);
        }
        LastSelectSp = null;
    }
}
