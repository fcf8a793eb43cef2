/*
 * Fills one rare weapon card from the server's GodWeaponInfo and the practice config passed to
 * SetInfo. It sets the texture, lock, stage numeral, name and legend text, plus either the
 * activation or the upgrade description. State 0 is shown locked and greyed, without the go-to
 * button; state 1 shows the upgrade text and the button. The go-to button opens the guide panel
 * named in the stored config, and the description button shows a fixed rules tip.
 */
using UnityEngine;
using PrireLin.Config;
using PrireLin.Managers;

public class RareWeaponInfo : MonoBehaviour {
    public TextureAssetLoader nRareWeaponTex;
    public UISprite nLockSp;
    public UILabel nLevelLabel;
    public UILabel nNameLabel;
    public UILabel nDesLabel;
    public UILabel nTitle_2;
    public UILabel nActiveUpTypeLabel;
    public UIButton nGotoLineBt;
    public UIButton nTraDesBt;
    public GameObject nTips;

    private Config.PraticeGodWeaponDataCfg _pracfg;

    void Start()
    {
        Pool.GetComponent<UIEventListener>(nGotoLineBt).onClick = OnClickGotoLineBt;
        Pool.GetComponent<UIEventListener>(nTraDesBt).onClick = OnClickDesBt;
        nGotoLineBt.SetButtonLabel("前  往", true);
    }
    private void OnClickDesBt(GameObject go)
    {
        string desc = "1、神兵激活后获得[00ff00]永久属性[-]，不会掉落\n2、第一把神兵在神兵天器功能开启后获得，其余神兵[00ff00]依次开启激活[-]\n3、神兵的激活条件为前一把神兵升至满级且需要消耗一定激活材料\n4、神兵的升级需要玩家消耗一定的[00ff00]神兵碎片[-]\n5、神兵碎片可以点击[00ff00]面板按钮[-]前往相应玩法获取\n6、神兵每升十级即可提高一星，各神兵星数不等，最高10星";
        TextTip.show(desc, nTips.transform.parent, nTips.transform.localPosition, true);
    }
    private void OnClickGotoLineBt(GameObject go)
    {
        // Does nothing until SetInfo has stored a config.
        if (_pracfg != null)
        {
            // When isOpenUI(83) returns false, only a tip is shown.
            if (ManagerTemplate<PlayerManager>.instance.isOpenUI(83))
            {
                var panelPath = _pracfg.guides.panelPath;
                var configType = _pracfg.guides.panelSubType;
                // The CloseParam names this rare equipment panel's prefab and is passed to
                // ShowUIPanel with the guide's path and sub type.
                CloseParam closeParam = new CloseParam();
                closeParam.name = "UI/Prefab/RareEquip/RareComPanel";
                closeParam.funEx = "0";
                ManagerTemplate<UIManager>.instance.ShowUIPanel(panelPath, true, configType, 0, closeParam, 100);
            }
            else
            {
                TipsManager.ShowTip("组队副本暂未解锁.");
            }
        }
    }
	/// <summary>
	/// Numerals for stages 0 to 10; stage 3 is shown as buff[3] followed by the stage suffix.
	/// </summary>
	private string[] buff = new string[]{"零", "一", "二", "三","四", "五", "六", "七","八", "九", "十"};
    public void SetInfo(NetProtocol.GodWeaponInfo resp,Config.ActiveGodWeaponDataCfg activecfg,Config.PraticeGodWeaponDataCfg pracfg)
    {
        _pracfg = pracfg;
       
        nRareWeaponTex.SetAsset(pracfg.panelPic);
        nRareWeaponTex.GetComponent<GrayItem>().playGray(resp.state == 0);

        nLockSp.gameObject.SetActive(resp.state == 0);

        // Stages of 11 and above leave the level label as it was.
        if (resp.stage < buff.Length)
        {
		    nLevelLabel.text = buff[resp.stage] + "阶";
        }
        
        nNameLabel.text = "[b]" + pracfg.name;
     
        nDesLabel.text = pracfg.legendDesr;

        // States other than 0 and 1 leave both texts from the previous call.
        if (resp.state == 0)
        {
            nTitle_2.text = "神兵激活方式";
            nActiveUpTypeLabel.text = pracfg.activeDesr;
        }
        else if(resp.state == 1)
        {
            nTitle_2.text = "神兵升级方式";
            nActiveUpTypeLabel.text = pracfg.upDesr;
        }
        nGotoLineBt.gameObject.SetActive(resp.state == 1);
    }

}
