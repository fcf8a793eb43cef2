/*
 * Fills one donation row, either from a donation type and member id or directly from a count and a
 * name.
 */
using UnityEngine;
using NetProtocol;
using PrireLin.Managers;

public class GuildDonateItem : MonoBehaviour
{
    public UILabel txtCount;
    public UILabel txtName;

    public void SetData(byte type, int count, long memberId)
    {
        // This overload writes the config's name into the count label and the member's name into
        // the name label; the count argument is not read.
        Config.GuildDonate donateConfig = ManagerTemplate<GuildManager>.instance.GetGuildDonateConfig(type);
        txtCount.text = donateConfig.name;
        txtName.text = ManagerTemplate<GuildManager>.instance.getMemberInfo(memberId).name;
    }


    internal void SetData(int count, string name)
    {
        txtName.text = name;
        txtCount.text = count.ToString();
    }
}
