/*
 * Builds the tower ranking text for the billboard panel from rank replies (45001). A type 18 page
 * 1 reply becomes the source for the top-three text, the player's own rank line and ShowPaiHan.
 * After every reply, the panel is told to redraw if it is open. Init must be called before any
 * reply can be received.
 */
using System.Runtime.CompilerServices;
using NetProtocol;
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using PrireLin.Managers;
public class BillboardManager
{
	private static BillboardManager _instance = new BillboardManager();
	public string nChongLouPaiHang = string.Empty;
	public string nMyPaiHan = string.Empty;
	public RankPowerResp nRankPowerData;
	private RankPowerResp nChongLouData;
	public static BillboardManager instance
	{
		get
		{
			return BillboardManager._instance;
		}
	}
	public void Init()
	{
		ProtocolManager.instance.AddProtocolListener(45001, new PrireLin.Managers.EventListener(this._GetRankPower));
	}
	public void ShowPaiHan(int index)
	{
		// Requires that a type 18 page 1 reply has already arrived, since nChongLouData is null
		// until then; an index beyond the list is ignored.
		if (this.nChongLouData.lists.Length > index)
		{
			Facade.Instance.SendNotification("CHECKPLAYER_REQ_TARGET_DATA", this.nChongLouData.lists[index].id);
		}
	}
	private void _GetRankPower(params object[] args)
	{
		this.nRankPowerData = (args[1] as RankPowerResp);
		// Every rank reply is stored in nRankPowerData, but only page 1 of type 18 rebuilds the
		// tower text and the data used by ShowPaiHan.
		if (this.nRankPowerData.type == 18 && this.nRankPowerData.page == 1)
		{
			this.nChongLouPaiHang = string.Empty;
			this.nMyPaiHan = "我的排行: ";
			// A rank of 0 or above 100 gives the unranked text, so only ranks 1 to 100 are printed
			// as numbers.
			if (this.nRankPowerData.rank == 0 || this.nRankPowerData.rank > 100)
			{
				this.nMyPaiHan += "未上榜";
			}
			else
			{
				this.nMyPaiHan += this.nRankPowerData.rank.ToString();
			}
			this.nChongLouData = this.nRankPowerData;
			// Always produces three lines: with only two entries, the third line is empty but
			// still ends with a newline.
			for (int i = 0; i < 3; i++)
			{
				if (this.nRankPowerData.lists.Length > i)
				{
					this.nChongLouPaiHang += string.Concat(new object[]
					{
						"[ffff00]",
						(i + 1).ToString(),
						"[-].[u]",
						this.nRankPowerData.lists[i].name,
						"(LV",
						this.nRankPowerData.lists[i].level,
						")[/u] ",
						this.nRankPowerData.lists[i].power,
						"关"
					});
				}
				this.nChongLouPaiHang += "\n";
			}
		}
		// The panel redraw runs for every reply, not only for type 18 page 1.
		BillboardPanel billboardPanel = (BillboardPanel)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Billboard/BillboardPanel");
		if (billboardPanel)
		{
			billboardPanel.UpdatePaiHan();
		}
	}
}
