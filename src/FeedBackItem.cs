/*
 * One row in the feedback list. SetInfo stores the record and fills the time, description, icon
 * and highlight. The go button opens the panel named by the record's nUI_name, passing a close
 * parameter that names FeedBackComPanel.
 */
using UnityEngine;

using PrireLin.Utilities;

public class FeedBackItem : MonoBehaviour
{
    public UISprite nNameSp;
    public UILabel nActDestxt;
    public UILabel nActTimetxt;
    public UIButton nGotoBt;
    public UISprite nShineSp;
    FeedBackMyCfg _cfg;
    // Use this for initialization
	void Start ()
    {
        Pool.GetComponent<UIEventListener>(nGotoBt).onClick = ClickGotoBT;
	}

    void ClickGotoBT(GameObject go)
    {
        CloseParam tmpCloseParam = new CloseParam();
        tmpCloseParam.name = "UI/Prefab/Activity/FeedBackComPanel";
        // Reads _cfg, so SetInfo must have run before the button is clicked.
        ManagerTemplate<UIManager>.instance.ShowUIPanel(_cfg.nUI_name, true, string.Empty, 0, tmpCloseParam, 100);
    }

    public void SetInfo(FeedBackMyCfg cfg)
    {
        _cfg = cfg;
        nActTimetxt.text = "活动时间：" + cfg.nTime;
        nActDestxt.text = "活动介绍：" + cfg.nDes;
        ManagerTemplate<AniResManager>.instance.SetFunctionIcon(nNameSp, cfg.nAct_name);
        nShineSp.gameObject.SetActive(cfg.isShine);
    }
}
