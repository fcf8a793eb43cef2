/*
 * One row of the apply list. SetCfgData fills the map name from config, SetData binds the live
 * ManorInfo, and the apply button opens the bid panel for that manor once the leader and stage
 * checks pass.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;
using NetProtocol;
using Config;
using UnityEngine;


public class ApplyAreaItem : MonoBehaviour
{
    public UILabel txtMapName;
    public UILabel txtOwnerName;
    public UIButton BtnApply;
    private GameObject addPricePanel;

    private ManorInfo manorInfo;

    public ClonePrefab nClone;
    // Use this for initialization
    void Start()
    {
        Pool.GetComponent<UIEventListener>(BtnApply).onClick = OnClickApply;
    }

    void OnClickApply(GameObject go)
    {
        if (manorInfo == null)
        {
            return;
        }
        if (!ManagerTemplate<GuildManager>.instance.IsGuildLeader())
        {
            TipsManager.ShowOTTip("guild_limit_position");
            return;
        }
        if (ManagerTemplate<GuildManager>.instance.manorStageInfo.stage != 1)
        {
            TipsManager.ShowTip(2853);
            return;
        }
        if (addPricePanel == null)  
        {
            nClone.gameObject.SetActive(true);
        }
        else
        {
            nClone.gameObject.SetActive(true);
        }
        // Hands this row's manor to the bid panel so that its confirm request carries this
        // manor_id.
        nClone.instance.GetComponent<AddPricePanelView>().SetData(manorInfo);
    }

    public void SetData(ManorInfo info)
    {
        manorInfo = info;
        // An empty master guild name means nobody holds the manor.
        txtOwnerName.text = manorInfo.master.guildname == string.Empty ? "未占领" : manorInfo.master.guildname + "帮会已占领";
        // The button is enabled only on an exact level match: a level 3 guild can apply for an
        // area whose reqGuildLv is 3, but not for one needing 2.
        BtnApply.isEnabled = ManagerTemplate<GuildManager>.instance.guildInfo.level == ManagerTemplate<GuildManager>.instance.GetGuildAreaInfo(info.manor_id).reqGuildLv;
    }

    public void SetCfgData(int id)
    {
        GuildAreaInfo gaInfo = ManagerTemplate<GuildManager>.instance.GetGuildAreaInfo(id);
        SceneTemplate scene = ManagerTemplate<MapSceneManager>.instance.getMapInfo(gaInfo.sceneId);
        txtMapName.text = "[b]" + scene.sceneName +"(" + gaInfo.reqGuildLv+"级)";
    }
}
