/*
 * Fills a fixed set of labels with the guild donation log, newest entry first, whenever
 * GuildManager raises UPDATE_DONATE_LOG. Each line is built from the donation config's person and
 * guild rewards and the donor's member name.
 */
using UnityEngine;
using System.Collections.Generic;
using NetProtocol;
using PrireLin.Managers;

public class DonateLogListView : MonoBehaviour
{
    public List<UILabel> donateItemList;

    void Start()
    {
        EventManager.instance.AddEventListener(ManagerTemplate<GuildManager>.instance, "UPDATE_DONATE_LOG", OnUpdateDonateLogList);
    }

    void OnUpdateDonateLogList(params object[] args)
    {
        // The event's first argument must be the log list, ordered oldest to newest.
        List<GuildDonateList> donateList = args[0] as List<GuildDonateList>;
        for (int i = 0; i < donateItemList.Count; i++)
        {
            UILabel label = donateItemList[i];

            if (donateList.Count > i)
            {
                // Walks the list from its end; for example, with 3 entries and 5 labels, labels 0
                // to 2 show entries 2, 1 and 0, and labels 3 and 4 are hidden.
                int index = donateList.Count - 1 - i;
                label.gameObject.SetActive(true);
                label.text = GetContent(donateList[index]);
            }
            else
            {
                label.gameObject.SetActive(false);
            }
            
        }
    }

    string GetContent(GuildDonateList info)
    {
        Config.GuildDonate donateConfig = ManagerTemplate<GuildManager>.instance.GetGuildDonateConfig(info.donate_type);
        string myDonate = donateConfig.personRewardCurrency[0].value.ToString();
        string guildDonate = donateConfig.guildRewardCurrency[0].value.ToString();
        // The coin wording is built first and is replaced only when the entry's type is STONE. The
        // donated amount is written as a fixed 10, while the rewards come from the config.
        string content = "[00ff00]" + ManagerTemplate<GuildManager>.instance.getMemberInfo(info.member_id).name + "[-]捐献了[00ff00]10[-]万金币,获得帮贡[00ff00]" + myDonate + "[-]，帮会资金增加[00ff00]" + guildDonate + "[-]";
        if (info.donate_type == (int)GuildDonateType.STONE)
        {
            content = "[00ff00]" + ManagerTemplate<GuildManager>.instance.getMemberInfo(info.member_id).name + "[-]捐献了[00ff00]10[-]元宝,获得帮贡[00ff00]" + myDonate + "[-]，帮会建设值增加[00ff00]" + guildDonate + "[-]";
        }
        return content;
    }

}
