/*
 * Shows one boss home row: name, required level, cost item icon, a need/have count, and a normal
 * or disabled background chosen by the player's level. SetInfo fills all of this from a table row.
 * It then runs the same refresh that OnEnable runs whenever the entry is shown again, so counts
 * and colours follow the player's current items and level.
 */
using UnityEngine;

using Config;

public class BossHomeItem : MonoBehaviour {

    public const string bgLocation = "UI/Texture/BossHome/";

    public UILabel nameLabel;

    public UILabel level;

    public UISprite costItem;

    public UILabel costCount;

    public UITexture background;

    public UILabel mBossCount;

    public BossHome2 bossHome;

    public int index;

    public int minLevel;

    public int costID;

    public int minNum;

    public CfgBossHome homeInfo;

    public string normalTex;
    public string disableTex;

    public void SetInfo(CfgBossHome info)
    {

        homeInfo = info;
        // Only the first comma-separated part of the name is shown.
        string[] names = homeInfo.name.Split(',');
        this.nameLabel.text = names[0];
        this.level.text = "Lv." + info.level;
        minLevel = info.level;

        Goodscfg cost = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(info.cost.type);

        ManagerTemplate<AniResManager>.instance.SetItemIcon(costItem, cost.icon);

        // The icon field must hold at least two comma-separated texture names, the normal one
        // first and the disabled one second; both are loaded from under bgLocation.
        string[] names1 = info.icon.Split(',');

        normalTex = names1[0];
        disableTex = names1[1];
        int nCost = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(cost.id);
        // Shows need/have: needing 2 and holding 5 gives "2/5", while holding 1 gives "2/1"
        // wrapped in NGUI red colour markup.
        if (nCost >= homeInfo.cost.num)
        {
            costCount.text = string.Empty + homeInfo.cost.num + "/" + nCost;
        }
        else
        {
            costCount.text = "[ff0000]" + homeInfo.cost.num + "/" + nCost + "[-]";
        }

        if (PlayerManager.me.lv < minLevel)
        {
            GetComponent<ChangeColor>().Gray();
            Texture tex = Resources.Load(bgLocation+disableTex) as Texture;
            background.mainTexture = tex;
        }
        else
        {
            GetComponent<ChangeColor>().DefColor();
            Texture tex = Resources.Load(bgLocation+normalTex) as Texture;
            background.mainTexture = tex;
        }
        OnEnable();
    }

    void OnEnable()
    {
        // Below the required level the entry is only grayed and the disabled background set by
        // SetInfo stays. A cost type of 0 skips the count and background refresh.
        if (PlayerManager.me.lv < minLevel)
        {
            GetComponent<ChangeColor>().Gray();
        }
        else
        {
            GetComponent<ChangeColor>().DefColor();
            if (homeInfo.cost.type != 0)
            {
                Goodscfg cost = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(homeInfo.cost.type);
                int nCost = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(cost.id);
                if (nCost >= homeInfo.cost.num)
                {
                    costCount.text = string.Empty + homeInfo.cost.num + "/" + nCost;
                }
                else
                {
                    costCount.text = "[ff0000]" + homeInfo.cost.num + "/" + nCost + "[-]";
                }
                Texture tex = Resources.Load(bgLocation+normalTex) as Texture;
                background.mainTexture = tex;
            }
        }
    }

    public void SetBossCount(int count)
    {
        mBossCount.text = "BOSS×" + count;
    }

    public void OnClick()
    {
        bossHome.ShowTransPanel(index);
    }
}
