using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Config;

/// <summary>
/// The tip beside a craft material slot: where the material comes from, one line per description
/// of the material.
/// </summary>
public class MeterialTips : MonoBehaviour
{
    public UILabel txtTips;

    public void UpdateTips(RecipeMeterial material)
    {
        StringBuilder sb = new StringBuilder();
        if (material.MeterialDes != null)
        {
            foreach (DescType desc in material.MeterialDes)
            {
                AddLine(sb, desc.str1, desc.str2, desc.str3);
            }
        }
        Show(sb);
    }

    public void UpdateTips(EvolutionMeterial material)
    {
        StringBuilder sb = new StringBuilder();
        if (material.MeterialDes != null)
        {
            foreach (DescType desc in material.MeterialDes)
            {
                AddLine(sb, desc.str1, desc.str2, desc.str3);
            }
        }
        Show(sb);
    }

    /// <summary>
    /// A strengthen material: the descriptions the level's ratio row gives for that material.
    /// </summary>
    public void UpdateTips(GoodsList material, DataStrengthenLvRatio lvRatio)
    {
        StringBuilder sb = new StringBuilder();
        if (lvRatio.goodsDesc != null)
        {
            foreach (StrengDescType desc in lvRatio.goodsDesc)
            {
                if (desc.id == material.goodsId)
                {
                    AddLine(sb, desc.str1, desc.str2, desc.str3);
                }
            }
        }
        Show(sb);
    }

    private void AddLine(StringBuilder sb, string str1, string str2, string str3)
    {
        if (sb.Length > 0)
        {
            sb.Append("\n");
        }
        sb.Append(str1).Append(str2).Append(str3);
    }

    private void Show(StringBuilder sb)
    {
        if (txtTips != null)
        {
            txtTips.text = sb.ToString();
        }
    }
}
