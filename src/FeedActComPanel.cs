/*
 * Builds a tab panel for five feedback activities. Start makes one button and one view container
 * for each prefab path, and links each button to its view through UIToggledObjects. HideAct then
 * shows or hides each button from activity state held in the mount, new-activity and activity
 * managers. UpdateShine sets the hint badges from the mount manager. Both run again each time the
 * panel is re-enabled, so the tabs reflect state that changed while it was closed.
 */
using System.Collections.Generic;
using NetProtocol;
using Config;
using UnityEngine;


public class FeedActComPanel : UIViewBase
{
    public GameObject btnTmplet;
    public UIGrid btnGrid;

    public GameObject viewCon;
    public GameObject cloneTmplet;


    WingActInfoResp Resp1;
    MountActivityInfoResp Resp2;
    GemstoneActivityInfoResp Resp3;
    KillBossActivityInfoResp Resp4;
    KillSpecialBossActivityInfoResp Resp5;

    /// <summary>
    /// The two arrays are parallel: index i gives the label and the view prefab path of tab i. That
    /// same index addresses btnList, viewList and the matching flag in HideAct. The loop runs over
    /// btnViewPathList.Length, so btnNameList must be at least as long.
    /// </summary>
    private string[] btnNameList = { "翅膀升星", "坐骑升级", "宝石升级", "BOSS击杀" ,"特定BOSS击杀"};
    private string[] btnViewPathList = { "UI/Prefab/Activity/WingAct/WingActView", "UI/Prefab/Activity/MountAct/MountActView", "UI/Prefab/Activity/StoneAct/StoneActView", "UI/Prefab/Activity/BossAct/BossActView", "UI/Prefab/Activity/BossAct/BloodBossActView" };

    /// <summary>
    /// Start fills these with one entry per path, in array order. HideAct and UpdateShine index
    /// them by position.
    /// </summary>
    List<UIButton> btnList = new List<UIButton>();
    List<GameObject> viewList = new List<GameObject>();

	void Start ()
	{
	    for (int i = 0; i < btnViewPathList.Length;i++ )
	    {
            GameObject nBtn = NGUITools.AddChild(btnGrid.gameObject,btnTmplet);
            nBtn.GetComponent<UIButton>().SetButtonLabel(btnNameList[i], true);
            btnList.Add(nBtn.GetComponent<UIButton>());
	        // Each view is a clone of cloneTmplet whose ClonePrefab is given the prefab path.
	        // Adding it to the button's activate list makes toggling that button show this view.
	        GameObject view = NGUITools.AddChild(viewCon, cloneTmplet);
	        view.GetComponent<ClonePrefab>().nTypePath = btnViewPathList[i];
            nBtn.GetComponent<UIToggledObjects>().activate.Add(view);
	        viewList.Add(view);
	    }
	    // The templates are turned off after cloning so they never appear as an extra tab or view.
	    btnTmplet.SetActive(false);
	    cloneTmplet.SetActive(false);
	    HideAct();
	    // Reposition runs after HideAct so the grid closes the gaps left by hidden buttons.
	    btnGrid.Reposition();
        UpdateShine();
	}

    /// <summary>
    /// On first activation Unity calls OnEnable before Start, when no buttons exist yet. That first
    /// call is skipped and Start does the refresh; later enables run it here.
    /// </summary>
    void OnEnable()
    {
        if (isFirst)
        {
            isFirst = false;
            return;
        }
        HideAct();
        btnGrid.Reposition();
        UpdateShine();
    }

    bool isFirst = true;

    public void UpdateShine()
    {
        // Only the first four flags are read, so the list must hold at least four and the fifth
        // button's hint is never set here. A true flag gives hint status 1, false gives 2.
        List<bool> StateList = ManagerTemplate<MountManager>.instance.UpdateShine_FeedBack(true);
        if (StateList[0]) {btnList[0].hint.status = 1;}
        else{btnList[0].hint.status = 2;}

        if (StateList[1]) {btnList[1].hint.status = 1;}
        else{btnList[1].hint.status = 2;}

        if (StateList[2]) {btnList[2].hint.status = 1;}
        else{btnList[2].hint.status = 2;}

        if (StateList[3]) {btnList[3].hint.status = 1;}
        else{btnList[3].hint.status = 2;}
    }

    /// <summary>
    /// For the four list-based responses, the flag becomes true as soon as any activity_infos entry
    /// has a_state 2 or 3. The special-boss response uses its single status field instead. A null
    /// response leaves its flag false.
    /// </summary>
    private void HideAct()
    {
        Resp1 = ManagerTemplate<MountManager>.instance.nWingActResp;
        bool hide1 = false;
        if (Resp1 != null)
        {
            foreach (MountActivityInfo info in Resp1.activity_infos)
            {
                if (info.a_state == 2 || info.a_state == 3)
                {
                    hide1 = true;
                    break;
                }             
            }
        }

        Resp2 = ManagerTemplate<MountManager>.instance.nMountActResp;
        bool hide2 = false;
        if (Resp2 != null)
        {
            foreach (MountActivityInfo info in Resp2.activity_infos)
            {
                if (info.a_state == 2 || info.a_state == 3)
                {
                    hide2 = true;
                    break;
                }
            }
        }

        Resp3 = ManagerTemplate<MountManager>.instance.nStoneActResp;
        bool hide3 = false;
        if (Resp3 != null)
        {
            foreach (MountActivityInfo info in Resp3.activity_infos)
            {
                if (info.a_state == 2 || info.a_state == 3)
                {
                    hide3 = true;
                    break;
                }
            }
        }

        Resp4 = ManagerTemplate<NewActivityManager>.instance.mKillBossInfoResp;
        bool hide4 = false;
        if (Resp4 != null)
        {
            foreach (MountActivityInfo info in Resp4.activity_infos)
            {
                if (info.a_state == 2 || info.a_state == 3)
                {
                    hide4 = true;
                    break;
                }
            }
        }

        Resp5 = ManagerTemplate<ActivityManager>.instance.nKillSpecialBossInfoResp;
        bool hide5 = false;
        if (Resp5 != null)
        {
            if (Resp5.status == 2 || Resp5.status == 3)
            {
                hide5 = true;
            }
        }


        // A true flag shows the button. A false flag hides both the button and its view, so a
        // hidden tab cannot leave its page open. The Count guards let this run before Start has
        // built the lists.
        if (btnList.Count > 0)
        {
            if (!hide1)
            {
                btnList[0].gameObject.SetActive(false);
                viewList[0].SetActive(false);
            }
            else
            {
                btnList[0].gameObject.SetActive(true);
            }
        }

        if (btnList.Count > 1)
        {
            if (!hide2)
            {
                btnList[1].gameObject.SetActive(false);
                viewList[1].SetActive(false);
            }
            else
            {
                btnList[1].gameObject.SetActive(true);
            }
        }

        if (btnList.Count > 2)
        {
            if (!hide3)
            {
                btnList[2].gameObject.SetActive(false);
                viewList[2].SetActive(false);
            }
            else
            {
                btnList[2].gameObject.SetActive(true);
            }
        }

        if (btnList.Count > 3)
        {
            if (!hide4)
            {
                btnList[3].gameObject.SetActive(false);
                viewList[3].SetActive(false);
            }
            else
            {
                btnList[3].gameObject.SetActive(true);
            }
        }

        if (btnList.Count > 4)
        {
            if (!hide5)
            {
                btnList[4].gameObject.SetActive(false);
                viewList[4].SetActive(false);
            }
            else
            {
                btnList[4].gameObject.SetActive(true);
            }
        }
    }
}
