/*
 * Shows one slot on the experience map: either the slot's template monster name and picture, or
 * the player holding it, with role preview, VIP level and guild. InfoBase applies an ExpTemplate,
 * setInfo sets the occupant, and UpdateLabe refreshes the held time and the rob-state sword icon
 * from server time. Clicks go to the parent ExpPanel, either as a request for the player's own
 * details or with this item.
 */
using UnityEngine;
using Config;
using System.Collections.Generic;
using NetProtocol;
using PrireLin.Managers;

public class PeopleItem : MonoBehaviour {

    public ExpPanel nParent = null;
    //人物预览界面
    public RoleEquipView nRoleView = null;
    //姓名
    public UILabel nNameLab = null;
    //按钮
    public UIButton nRoleBT = null;
    //背景图片
    public SpriteAtlasLoader nSpr = null;
    //经验副本信息
    public ExpTemplate nExpTemplate = null;
    //小方框背景
    public UISprite nBack = null;
    //时间
    public UILabel nTime = null;
    //自己
    public UISprite nMe = null;
    /// <summary>
    /// Shown exactly when nMe is hidden, which is when the local player holds this slot.
    /// </summary>
    public GameObject nMeEffect = null;
    //抢夺信息
    public PracticePlayer mPP = null;
    //抢夺玩家信息
    public PracticePlayerDetail mPPD = null;
    //vip
    public VipIconView nVip = null;
    public UILabel nRoleName = null;
    public UISprite nSword = null;
    public UILabel nBangHuiLab = null;
    public UITable nTab = null;
	// Use this for initialization
	void Start () {
        // Clicks on the role button are routed to OnClickBT once the object starts.
        Pool.GetComponent<UIEventListener>(nRoleBT).onClick = OnClickBT;
	}
    public void InfoBase(ExpTemplate et)
    {
        nNameLab.text = et.mon;
        nSpr.SetAsset("dungeon", "dungeon" ,et.desc );
        nExpTemplate = et;
        // A loc of 3 or below uses the larger 167x134 frame; other slots use 139x92.
        if (et.loc <= 3)
        {
            nBack.spriteName = "JY_BT_04";
            nBack.width = 167;
            nBack.height = 134;
        }
        else
        {
            nBack.spriteName = "JY_BT_05";
            nBack.width = 139;
            nBack.height = 92;
        }
    }
    private void OnClickBT(GameObject ob)
    {
        // The player's own slot opens their own details; any other slot, including an empty one,
        // passes this item to the parent.
        if (mPPD != null && mPPD.player_id == PlayerManager.me.id)
        {
            nParent.ClickLookMyDec();
        }
        else
        {
            nParent.ClickPeople(this);
        }
    }
    public void UpdateLabe()
    {
        if (mPP == null)
        {
            nTime.text = "占领";
        }
        else
        {
            // Seconds the holder has kept the slot, formatted by the parent.
            long cur_time = ManagerTemplate<TimeManager>.instance.CurServerTimeSec() - mPP.time;
            nTime.text = nParent._getTimeStr(cur_time);
            //如果被抢夺超过5次则显示x
            if (mPP.rob_times >= 5)
            {
                // Five or more robberies take priority; otherwise a rob within the last 1800
                // seconds picks the second icon, and the default icon is used after that.
                nSword.spriteName = "JY_BT_02";
            }
            //看是否可以抢夺
            else if (ManagerTemplate<TimeManager>.instance.CurServerTimeSec() - mPP.last_time <= 1800)
            {
                nSword.spriteName = "JY_BT_03";
            }
            else
            {
                nSword.spriteName = "JY_BT_01";
            }
        }
    }
    /// <summary>
    /// 设置抢夺玩家数据
    /// </summary>
    public void setInfo(PracticePlayerDetail playerVo,PracticePlayer pp= null)
    {
        mPP = pp;
        mPPD = playerVo;
        // With no player the template picture and name are shown and the role preview, name and
        // VIP are hidden; with a player it is the reverse.
        nSpr.gameObject.SetActive(playerVo == null);
        nNameLab.gameObject.SetActive(playerVo == null);
        nRoleView.gameObject.SetActive(playerVo != null);
        nRoleName.gameObject.SetActive(playerVo != null);
        nVip.gameObject.SetActive(playerVo != null);
        nBangHuiLab.text = string.Empty;
        // nMe is visible by default and hidden only for the local player's own entry.
        nMe.gameObject.SetActive(true);
        nSword.spriteName = "JY_BT_01";
        if (playerVo != null)
        {
            nMe.gameObject.SetActive(playerVo.player_id != PlayerManager.me.id);
            nRoleName.text = playerVo.name;
            int to = 0;
            nVip.setVipLV(playerVo.vip);
            nBangHuiLab.text = playerVo.guild_name;
            if (playerVo.guild_name != string.Empty)
            {
                nBangHuiLab.text = "[帮]" + nBangHuiLab.text;
            }
            // to adds width for the VIP icon: the icon is hidden for VIP 0 or below, 2 is used for
            // VIP 1 to 9 and 3 for 10 and above.
            if (playerVo.vip <= 0)
                nVip.gameObject.SetActive(false);
            else if (playerVo.vip >= 10)
            {
                to = 3;
            }
            else
            {
                to = 2;
            }
            // Centres the name row: for a printed width of 60 and VIP 5, -(60 + 48) / 2 * 2.5 + 48
            // = -87.
            nTab.gameObject.transform.localPosition =
                new Vector3(-(nRoleName.printedSize.x + to * 24) / 2f * 2.5f + 48, -15f);
            nTab.Reposition();

        }

        nMeEffect.SetActive(!nMe.gameObject.activeSelf);
        if (playerVo != null)
        {
            // The outlook array is copied into a new list before the role preview is rebuilt.
            List<OutlookPopertyList> proList = new List<OutlookPopertyList>(playerVo.outlook);
            nRoleView.UpdateRoleView(proList, playerVo.career, playerVo.sex);
        }
    }
}
