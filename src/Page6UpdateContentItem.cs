/*
 * Fills one update notice entry with a title and its joined content lines, moves the separator
 * under the text and reports the vertical space the entry needs.
 */
using UnityEngine;
using NetProtocol;
using Config;
using JaldeLio;
using JaldeLio.Table;
using Game.UI;
using JaldeLio.Manager;

/// <summary>
/// 3.6.9更新公告每一条的脚本
/// </summary>
public class Page6UpdateContentItem : MonoBehaviour
{
    public UILabel nTitleText;
    public UILabel nContentText;
    public GameObject nSpobj;

    public void SetInfo(ActivityUpdatedLabelConfig cfg, out float gap)
    {
        nTitleText.text = cfg.title;
        nContentText.text = string.Empty;
        for (int i = 0; i < cfg.content.Count; i++)//获取内容信息
        {
            // Each content line is followed by a newline, including the last.
            nContentText.text += (cfg.content[i] + "\n");
        }

        Vector3 p = Vector3.zero;
        p = nSpobj.transform.localPosition;
        // drawingDimensions.y is the label's bottom edge in local space, so the separator sits 5
        // units below the content text.
        p.y = nContentText.gameObject.transform.localPosition.y + nContentText.drawingDimensions.y - 5;
        nSpobj.transform.localPosition = p;


        // For example, a title bottom of -30 and a content bottom of -200 give a gap of 270.
        gap = nTitleText.drawingDimensions.y - nContentText.drawingDimensions.y + 100;
    }
}
