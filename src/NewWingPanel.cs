/*
 * Advertises the next VIP wing for the player's career, and sets the button to open either the
 * wing panel or the recharge panel.
 */
using UnityEngine;

using Config;
using PureMVC.Patterns;

public class NewWingPanel : NewActivityChild
{
	public UILabel desc;
	public UIButton btn;
	private UILabel btnText;
	public UITexture wingPic;
	public UILabel wingName;
	private TextureAssetLoader picLoader;

	private TextureAssetLoader PicAssetLoader
	{
		get
		{
			picLoader = wingPic.GetComponent<TextureAssetLoader> ();
			if (picLoader == null)
			{
				picLoader = wingPic.gameObject.AddComponent<TextureAssetLoader> ();
				
			}
			return picLoader;
		}
	}

	public int CurrentVipLv
	{
		get
		{
			// VIP 98 counts as level 1 when the wing is chosen.
			if (PlayerManager.me.vip == 98)
			{
				return 1;
			}
			return PlayerManager.me.vip;
		}
	}

	/// <summary>
	/// Awake runs before OnEnable, so btnText exists before the first refresh.
	/// </summary>
	void Awake()
	{
		btnText = btn.GetComponentInChildren<UILabel> ();
	}

	protected override void OnUpdatePanel ()
	{
		Wingcfgnew gfgNew = null;
		Wingcfgnew perfessGfgNew = null;

		for (int i = 0; i < WingManager.instance.GetWingcfgNewList().Count;i++ )
		{
			Wingcfgnew gfgNewTemp = WingManager.instance.GetWingcfgNewList()[i];
			
			if (gfgNewTemp.vipLvRequire == 0)
			{
				continue;
			}
			
			if (gfgNewTemp.career != PlayerManager.me.career)
			{
				continue;
			}
			
			// Keeps the last matching entry as a fallback and stops at the first one whose VIP
			// requirement exceeds the current level; with requirements 3, 6 and 9, VIP 5 picks 6
			// and VIP 10 picks 9.
			perfessGfgNew = gfgNewTemp;
			
			if (gfgNewTemp.vipLvRequire > CurrentVipLv)
			{
				gfgNew = gfgNewTemp;
				break;
			}
		}
		
		if (gfgNew == null)
		{
			gfgNew = perfessGfgNew;
		}

		// Needs at least one entry for the career with a non-zero requirement, otherwise gfgNew is
		// null here.
		PicAssetLoader.SetAsset (gfgNew.panelResourceId);
		wingName.text ="[b]" +  gfgNew.name +"[-]";

		desc.text = "[feffc2][fbff00]VIP " + gfgNew.vipLvRequire + "[-] 即可激活 [ff0000]" + gfgNew.name +"[-][-]";
		WingData wingData = WingManager.instance.WingDataList.Find (e => e.Info.status == 1) ; 

		// Any wing with status 1 switches the button to activation through the wing panel.
		if (wingData != null)
		{
            btnText.text = "激   活";
			Pool.GetComponent<UIEventListener>(btn).onClick = go => {
				ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Wing/WingNewPanel",true,"2",12,null,100);
			};
		}
		else
		{
			btnText.text = "立即充值";
			Pool.GetComponent<UIEventListener>(btn).onClick = go => {
                CloseParam param = new CloseParam();
                param.name = "UI/Prefab/LastActivity/LastActivityComPanel";
                param.funEx = LastActivityComPanel.getKeyIndex(this.gameObject.name).ToString();
                Facade.Instance.SendNotification("recharge_show_panel", param);
			};
		}
		
	}
}
