/*
 * Shows VIP progress toward level 10 and the reward with key 99. Init fills the item slot with the
 * first reward item for the player's career, binds the claim button and calls UpdateInfo.
 * UpdateInfo sets the progress bar, the exp still needed, the level markers and the claim state
 * from PlayerManager.me and VipManager.
 */
using PureMVC.Patterns;
using UnityEngine;
using System.Collections.Generic;
using Config;
using PrireLin.Managers;
using NetProtocol;

public class VipBar : UIViewBase {
    public ClonePrefab cloneItemIcon;
    private CommonItemSlot itemIcon
    {
        get
        {
            return cloneItemIcon.GetObject<CommonItemSlot>(true);
        }
    }

	// vip tips
	public GameObject tippos;
	// vip充值展示
	public UILabel vipRecharge;
	// vip奖励按钮
	public UIButton v10GetAward;
	// vip奖励按钮文字
	public UILabel v10Label;
	// 刷新列表
	public UITable table;
	// vip v等级显示
	public UILabel vipNumber;
	// vip奖励名显示
	public UILabel vipV10GoosName;
	//进度条
	public UIProgressBar scroolBar;
	//领取成功提示
	public UILabel v10Tips;
	//下标列表
	public List<UISprite> vipCurorList;
    //vip标签列表
    public List<UILabel> vipLabelList;
    /// <summary>
    /// Points at the bar only while it is enabled; cleared on disable and destroy.
    /// </summary>
    public static VipBar self;

    void OnEnable() {
        self = this;
    }
    void OnDisable()
    {
        self = null;
    }

    void OnDestroy() {
        self = null;
    }
	
	public void Init(){
		VipData vipdata = ManagerTemplate<VipManager>.instance.GetData((int)99);
		if(vipdata!=null){
			List<VipReward>datalist = vipdata.reward;
			// Picks the reward entry matching the player's career and shows its first item.
			VipReward reward = datalist.Find(e => e.career==PlayerManager.me.career);
			CommonItem item = new CommonItem((long)reward.reward[0].gid);
			item.itemNameLabel = this.vipV10GoosName;
			item.showTipsPlace = this.tippos;
            item.hasBorder = true;
            itemIcon.UpdateCommonItemSlot(item);
			this.vipV10GoosName.gameObject.SetActive(true);
		}
		Pool.GetComponent<UIEventListener>(v10GetAward).onClick = OnV10GetAward;
		UpdateInfo();
		this.gameObject.SetActive(true);
	}
	/**
	 * 奖励信息
	 */
	public void UpdateInfo(){
		int vip = PlayerManager.me.vip;
		if(vip == 98)//vip=98时代表vip10经验足够
			vip=0;
        // A bar fill of one tenth per level, so vip 4 shows 0.4.
        scroolBar.value = vip / 10f;

		// The claim button is enabled only at level 10 or above.
		if(vip>=10){
			this.vipRecharge.text = "[b][ffde00]到达最高级[-]";
			this.vipNumber.gameObject.SetActive(false);
			this.v10GetAward.isEnabled = true;
			this.v10Label.color = Color.white;
		}else{
			// Shows the exp still needed for the next level. Example: needExp 5000 with vip_exp
			// 3200 shows 1800.
			int needEXP = ManagerTemplate<VipManager>.instance.GetData(vip+1).needExp;
			int res = needEXP - PlayerManager.me.vip_exp;
			this.vipNumber.gameObject.SetActive(true);
			this.vipRecharge.text = OTManager.Get("vip_exp",new string[]{res.ToString()});
			this.vipNumber.text = "VIP"+(vip+1);
			this.v10GetAward.isEnabled = false;
			this.v10Label.color = Color.gray;
            this.table.Reposition();
		}
		// Markers below the current level are white and the rest gray, so both lists need at least
		// 10 entries.
		for(int i=0;i<vip;i++){
			vipCurorList[i].color = Color.white;
            this.vipLabelList[i].color = Color.white;
        }
		for(int i=vip;i<10;i++){
			vipCurorList[i].color = Color.gray;
            this.vipLabelList[i].color = Color.gray;
        }
		VipRewardInfo  info = ManagerTemplate<VipManager>.instance.GetAwardData((int)99);
		if(info == null){
			return;
		}
		this.v10Tips.text = string.Empty;
		// State 2 means already claimed: the button is hidden and the claimed text shows.
		if(info.state == 2){
			this.v10GetAward.gameObject.SetActive(false);
			this.v10Tips.text = "已领取";
		}
	}
	/// <summary>
	/// on V10GetAward
	/// </summary>
	/// <param name="go">Go.</param>
	void OnV10GetAward(GameObject go){
		// Asks VipView to claim the award with key 99.
		VipView.GetAward(99);
	}

	void Update () {
	
	}
}
