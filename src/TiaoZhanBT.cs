/*
 * Drives the challenge controls for one dungeon entry. Both challenge buttons enter the dungeon at
 * the stored floor through DungeonsView, and the sweep handler passes that floor, the stored count
 * and the strings set by SetInfoEx. ClickLinQu sends the first-clear award request through a
 * PureMVC notification, then switches from the first-clear panel back to the normal one.
 * getNoCDVipNum searches VIP levels for the no-cooldown privilege.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class TiaoZhanBT : MonoBehaviour
{
    public DungeonsView nView;
    public UILabel nJiYanLab;
    public UILabel nXiuWeiLab;
    public UIButton nTiaoZhanBt;
    private Config.DungeonTemplate mDungeonTemplate;

    //挑战扩展
    public UILabel nTiaoZhanExStr1;
    public UILabel nTiaoZhanExStr0;

    public GameObject nOverDec;
    bool mIsCanShaoDang = false;

    int mTimece = 0;
    int mFloor = 0;
    public GameObject nCommonPlane;
    public GameObject nFirstPlane;
    public GameObject nTempItemPos;
    public GameObject nLinQuBt;
    public UILabel nFirstDec;
    public GameObject nTiaoZhangEx;
    public GrayItem nGrayItem;
    public UILabel nTiaoZhanLeveDec;
    private bool mIsShowLevelDec = false;
    private List<CommonItemSlot> mCommonItemSlotList = new List<CommonItemSlot>();
    private string[] strLis = new string[3] { "通关普通难度后可挑战", "通关普通难度后可挑战", "通关困难难度后可挑战" };
    //首通奖励状态
    public List<GameObject> nFirstSpr = new List<GameObject>();
    private string nCiShuStr;
    private string nTiLiStr;
    public GameObject nTiLiGameObject;
    public GameObject nTiLiGameObjectEx;



    public void ClickResetBu(GameObject go)
    {
        nView.ShowResetPlane();
    }

    /// <summary>
    /// Keeps the count and stamina strings for the later sweep call, and puts the third string on
    /// both extended challenge labels.
    /// </summary>
    public void SetInfoEx(string ci, string tiLi,string tempTiLi)
    {
        nCiShuStr = ci;
        nTiLiStr = tiLi;
        nTiaoZhanExStr0.text = tempTiLi;
        nTiaoZhanExStr1.text = tempTiLi;
    }

    /// <summary>
    /// Sends the dungeon id and layer of mDungeonTemplate to DungeonsCommand as the
    /// "DUNGEONS_FIRSTREARD" notification type.
    /// </summary>
    public void ClickLinQu()
    {
        NetProtocol.DungeonFirstPassAwardReq req = new NetProtocol.DungeonFirstPassAwardReq();
        req.dungeon = this.mDungeonTemplate.dungeonId;
        req.layer = (short)this.mDungeonTemplate.dungeonLayer;
        Facade.Instance.SendNotification(DungeonsCommand.NAME, req, "DUNGEONS_FIRSTREARD");
        // After the claim, the normal panel replaces the first-clear panel straight away, without
        // waiting for a reply.
        nCommonPlane.SetActive(true);
        nFirstPlane.SetActive(false);
        // If the dungeon's level condition is above the player's level, e.g. 40 against 35, the
        // label shows the required level; otherwise it is cleared.
        int limitLv = ManagerTemplate<DungeonManager>.instance.getCondTypeValue(this.mDungeonTemplate, (int)Config.CompleteListSave.LEVEL);
        if (limitLv > PlayerManager.me.lv)
        {
            nTiaoZhanLeveDec.text = limitLv.ToString()+"级开启";
        }
        else
        {
            nTiaoZhanLeveDec.text = string.Empty;
        }
    }
    void Start()
    {
        // The normal and extended challenge buttons share one handler.
        Pool.GetComponent<UIEventListener>(nTiaoZhanBt).onClick = OnClickTiaoZhanBT;
        Pool.GetComponent<UIEventListener>(nTiaoZhangEx).onClick = OnClickTiaoZhanBT;
    }

    void OnClickTiaoZhanBT(GameObject go)
    {
        nView.OnEnterDungeons(mFloor);
    }

    void OnClickShaoDangBT(GameObject go)
    {
        // The strings passed here are the ones last stored by SetInfoEx.
        nView.ClickShaoDang(mFloor, mTimece,nCiShuStr,nTiLiStr);
    }

    /// <summary>
    /// Shows either the challenge button or the nOverDec object, never both.
    /// </summary>
    public void setInfoEx( bool isShow)
    {
        nTiaoZhanBt.gameObject.SetActive(isShow);
        this.mIsShowLevelDec = isShow;
        nOverDec.SetActive(!isShow);
    }
    public void setInfo(Config.DungeonTemplate dt, bool isCanTiaoZhan, bool isCanShaoDang, int timece, int floor,int tiLi)
    {
    }

    public void UpdateState(string timeState)
    {
    }

    /// <summary>
    /// Checks VIP levels 1 to 9 in order and returns the first one whose DUNGEON_NOCD privilege
    /// lookup is not null, or 0 if none is.
    /// </summary>
    int getNoCDVipNum()
    {
        for (int i = 1; i < 10; i++)
        {
            string j = ManagerTemplate<VipManager>.instance.GetVipPrivilege(i, (int)Config.VipPrivilegeType.DUNGEON_NOCD);
            if (j != null)
            {
                return i;
            }
        }
        return 0;
    }
}
