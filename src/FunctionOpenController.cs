/*
 * Runs the main screen's function-unlock notices, the skill auto-equip icon flights and the
 * combat-power gain animation. Start hides every FunctionHider object and then re-shows those
 * whose module matches an id in the player's owned panel list; BuildFunction fills each
 * FunctionContainer from UIManager's function groups. Unlock notices and skill flights each show
 * one at a time: a busy flag plus a first-in-first-out waiting list holds later requests, and the
 * finish callbacks clear the flag and pop the next entry. Unlock notices also wait while
 * NewSkillHintController is showing, and resume from its finish callback or the SCENE_PREPARED
 * event.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PrireLin.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using NetProtocol;
using Config;

public class FunctionOpenController : MonoBehaviour
{
    #region 功能开放提示
    public UIButton btnOpenFunction;
    public UISprite spFunctionICON;
    public UILabel txtFunctionOpenHint;
    public GameObject cover;
    public GameObject OpenFuncHintContainer;
    public UIPlayTween twOpenFunc;
    public UIPlayTween twOpenFuncDesc;
    public TweenPosition twOpenFuncPos;
    private bool isCurFuncOpening = false;
    /// <summary>
    /// Id of the notice last shown. ShowOpenFunction skips the UI setup when pid compares equal to
    /// it, and OnFunctionOpenAniFinish sends it with TOWN_FUN_OPEN_GUILD.
    /// </summary>
    private NetProtocol.PanelId mpid;
    #endregion

    #region //技能自动装配
    public UISprite spSkillICON;
    public UIPlayTween twEquipSkill;
    public TweenPosition twEquipSkillPos;
    private bool isCurSkillEquipping = false;
    /// <summary>
    /// Skill last flown to its slot; a repeated request for the same skill shows nothing.
    /// </summary>
    GameSkill mSkill;
    #endregion

    #region //战力
    public UIPlayTween ptwShowPower;
    public RollNumController powerhint;
    #endregion

    public List<FunctionContainer> funcContainerList = new List<FunctionContainer>();
    public List<FunctionHider> FunctionHiderList = new List<FunctionHider>();
    /// <summary>
    /// Cleared whenever a notice starts, and set again only when OnFunctionOpenAniFinish finds the
    /// waiting list empty.
    /// </summary>
    public bool isAllFunOpenFinish = true;
    private List<PanelId> WaitingShowPanelIDList = new List<PanelId>(); // 等待执行的功能开启提示消息的id列表
    /// <summary>
    /// Indexed by the open config's targetpos, so the list must hold at least targetpos + 1
    /// entries.
    /// </summary>
    public List<GameObject> TargetPosList = new List<GameObject>(); // 存放功能目的地位置的数组
    /// <summary>
    /// Indexed by GameSkill.slot, so it needs an entry for every slot in use.
    /// </summary>
    public List<GameObject> SkillPosList = new List<GameObject>();// 存放技能装备位置的数组
    private List<GameSkill> WaitingShowSkillList = new List<GameSkill>();
    public NewSkillHintController newSkillHintController;

    /// <summary>
    /// Baseline for power changes, seeded in Start from PlayerManager.me.power and replaced on
    /// every change.
    /// </summary>
    private int mPower;

    #region
    void Start()
    {
        // The order matters: everything is hidden first, and CheckOwnFunction then re-activates
        // only the owned entries.
        ResetAllFunction();
        CheckOwnFunction();
        Pool.GetComponent<UIEventListener>(btnOpenFunction).onClick = OnClickbtnOpenFunction;
        Pool.GetComponent<NewSkillHintController>(newSkillHintController).OnShowNewSkillFinish = OnShowNewSkillFinish;

        mPower = PlayerManager.me.power;
        // Removed again in OnDestroy, so a destroyed controller gets no scene events.
        EventManager.instance.AddEventListener(EventManager.instance, "SCENE_PREPARED", OnEnter);
    }
    void OnDestroy()
    {
        EventManager.instance.RemoveEventListener(EventManager.instance, "SCENE_PREPARED", OnEnter);
    }
    private void OnClickbtnMoreFunction(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/MainPanel/MoreFunctionPanel", true);
    }

    /// <summary>
    /// For each container, the first function group whose config buildLocation equals the
    /// container's location as an int is built into it. CheckAllFunction runs even when no group
    /// matches.
    /// </summary>
    public void BuildFunction()
    {
        foreach (FunctionContainer ctn in funcContainerList)
        {
            int _location = (int)ctn.location;
            FunctionGroup fg = ManagerTemplate<UIManager>.instance.FunctionGroupList.Find((FunctionGroup e) => { return e.ficfg.buildLocation == _location; });

            if(fg!=null)
            {
                ctn.Build(fg);
            }

            ctn.CheckAllFunction();
        }
    }

    public void CheckAllFunctionHint()
    {
        foreach (FunctionContainer ctn in funcContainerList)
        {
            ctn.CheckHint();
        }
    }
    #endregion

    #region
    void OnClickbtnOpenFunction(GameObject go)
    {
        // Disabling the button keeps a second click from restarting the description tween.
        btnOpenFunction.isEnabled = false;
        twOpenFuncDesc.Play(true);
    }
    public void OnFunctionOpenHintFinish()
    {
        twOpenFunc.Play(true);
    }
    /// <summary>
    /// After a scene is prepared, queued notices, including those deferred because of the scene
    /// type, are resumed through the finish path, which also re-checks owned functions.
    /// </summary>
    void OnEnter(params object[] args)
    {
        if (WaitingShowPanelIDList.Count > 0)
        {
            OnFunctionOpenAniFinish();
        }
    }
    /// <summary>
    /// Hides the notice, re-runs CheckOwnFunction so the newly opened entry appears, and clears the
    /// busy flag. It then shows the head of the queue or, if the queue is empty, removes the button
    /// and cover and asks UIManager about pending level panels.
    /// </summary>
    public void OnFunctionOpenAniFinish()
    {
        OpenFuncHintContainer.SetActive(false);

        CheckOwnFunction();
        isCurFuncOpening = false;
        if (WaitingShowPanelIDList.Count > 0)
        {
            PanelId newopenid = WaitingShowPanelIDList[0];
            WaitingShowPanelIDList.Remove(newopenid);
            ShowOpenFunction(newopenid);
        }
        else
        {
            isAllFunOpenFinish = true;
            btnOpenFunction.gameObject.SetActive(false);
            cover.SetActive(false);
            ManagerTemplate<UIManager>.instance.IsHasLevelPanelToShow();

        }

        // Sent in both branches, with the id of the notice that just finished.
        Facade.Instance.SendNotification("TOWN_FUN_OPEN_GUILD", mpid);
    }

    /// <summary>
    /// Each owned id is cast to FunctionModule, and the first hider with that hideModule is
    /// activated. For example, id 35 matches FM_MODULE_MALL. Ids with no hider are ignored, and
    /// nothing is ever deactivated here.
    /// </summary>
    public void CheckOwnFunction()
    {
        List<PanelId> piList = ManagerTemplate<PlayerManager>.instance.OwnPanelList;
        foreach (PanelId pid in piList)
        {
            
            int fIndex = FunctionHiderList.FindIndex((FunctionHider e) => {
                return e.hideModule == (FunctionHider.FunctionModule)pid.id;
            });

            if (fIndex != -1)
            {
                
                FunctionHiderList[fIndex].gameObject.SetActive(true);           
            }
        }

        foreach (FunctionContainer ctn in funcContainerList)
        {
            ctn.CheckAllFunction();
        }
    }

    private void ResetAllFunction()
    {
        foreach (FunctionHider fhd in FunctionHiderList)
        {
            fhd.gameObject.SetActive(false);
        }

    }

    

    public void ShowOpenFunction(PanelId pid)
    {
        FunctionOpenCfg openCfg = ManagerTemplate<PlayerManager>.instance.GetFuncOpenCfg(pid.id);
        // An id with no config has no notice to show.
        if (openCfg == null) return;
        // If the current map's scene type is on the config's noShow list, the id is queued instead
        // of shown and is tried again on the next pop.
        if (openCfg.noShow.Count > 0)
        {

            for (int i = 0; i < openCfg.noShow.Count; i++)
            {
                if (openCfg.noShow[i] == ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType)
                {
                    WaitingShowPanelIDList.Add(pid);
                    return;
                }
            }

        }

        // Another notice in progress, or the new-skill hint on screen, sends the id to the waiting
        // list at the else branch.
        if (!isCurFuncOpening && !newSkillHintController.isShowing)
        {
            // The busy flag is set before the mpid comparison, so a repeated id also holds the
            // flag until OnFunctionOpenAniFinish.
            isCurFuncOpening = true;
            isAllFunOpenFinish = false;
            if (mpid != pid)
            {
                mpid = pid;
                FunctionOpenCfg focfg = ManagerTemplate<PlayerManager>.instance.GetFuncOpenCfg(pid.id);
                if (focfg != null)
                {
                    OpenFuncHintContainer.SetActive(true);
                    spFunctionICON.gameObject.SetActive(true);
                    spFunctionICON.transform.localPosition = Vector3.zero;
                    spFunctionICON.alpha = 1f;
                    txtFunctionOpenHint.gameObject.SetActive(true);
                    txtFunctionOpenHint.alpha = 1;
    
                    // The tween target is set here so the icon flies to this function's entry once
                    // the notice is clicked.
                    SetFunctionDestination(pid.id);

                    

                    ManagerTemplate<AniResManager>.instance.SetFunctionIcon(spFunctionICON, focfg.icon);
                    spFunctionICON.MakePixelPerfect();
                    // "[b]" is NGUI markup that makes the description bold.
                    txtFunctionOpenHint.text = "[b]" + focfg.desc;
                    

                    // The notice now waits for the player's click on btnOpenFunction, with the
                    // cover shown.
                    btnOpenFunction.gameObject.SetActive(true);
                    cover.SetActive(true);
                    btnOpenFunction.isEnabled = true;
                }
            }
        }
        else
        {

            WaitingShowPanelIDList.Add(pid);
        }
    }

    void SetFunctionDestination(byte id)
    {
        // targetpos selects the destination entry; for example, targetpos 2 takes the third
        // object's localPosition as the tween's end point.
        int target = ManagerTemplate<PlayerManager>.instance.GetFuncOpenCfg(id).targetpos;
        Vector3 destination = new Vector3(0, 0, 0);
        destination = TargetPosList[target].transform.localPosition;
        
        twOpenFuncPos.to = destination;
    }
    #endregion

    #region
    /// <summary>
    /// Assigned in Start as NewSkillHintController's finish callback; it resumes the first notice
    /// that was queued while the skill hint was showing.
    /// </summary>
    void OnShowNewSkillFinish(GameObject go)
    {
        if (WaitingShowPanelIDList.Count > 0)
        {
            PanelId newopenid = WaitingShowPanelIDList[0];
            WaitingShowPanelIDList.Remove(newopenid);
            ShowOpenFunction(newopenid);
        }
    }
    public void ShowAutoEquipSkill(GameSkill skill)
    {
        if (!isCurSkillEquipping)
        {
            isCurSkillEquipping = true;
            // Repeating the same skill shows nothing and leaves isCurSkillEquipping set until
            // OnSkillEquipAniFinish.
            if (mSkill != skill)
            {
                mSkill = skill;
                spSkillICON.gameObject.SetActive(true);
                spSkillICON.transform.localPosition = Vector3.zero;
                spSkillICON.alpha = 1f;
                spSkillICON.spriteName = skill.skillcfg.icon.ToString();

                SetSkillDestination(mSkill);
                // resetOnPlay makes the tween start from its beginning for each new skill instead
                // of continuing from where it ended.
                twEquipSkill.resetOnPlay = true;
                twEquipSkill.Play(true);
               
            }
        }
            
        else
        {
            WaitingShowSkillList.Add(skill);
        }
    }
    void SetSkillDestination(GameSkill skill)
    {

        Vector3 destination = new Vector3(0, 0, 0);
        destination = SkillPosList[skill.slot].transform.localPosition;

        twEquipSkillPos.to = destination;
    }

    /// <summary>
    /// The flag is cleared before the next skill is popped, so the recursive ShowAutoEquipSkill
    /// call starts that skill at once instead of queueing it again.
    /// </summary>
    public void OnSkillEquipAniFinish()
    {
        isCurSkillEquipping = false;
        if (WaitingShowSkillList.Count > 0)
        {
            GameSkill newskill = WaitingShowSkillList[0];
            WaitingShowSkillList.Remove(newskill);
            ShowAutoEquipSkill(newskill);

        }
        
    }

    // 显示战力变化动效
    public void OnShowPowerChangeHint(PlayerAllInfo info)
    {
        if (mPower != info.power)
        {
            // 如果是提升战力 则需要增加一个加值动效
            if (mPower < info.power)
            {
                // For example, mPower 1000 and info.power 1250 give addnum 250, and mPower becomes
                // 1250.
                int addnum = info.power - mPower;
                mPower = info.power;
                ptwShowPower.Play(true);
                StartCoroutine(PlayPowerAni(addnum));
            }
                // 如果是降低战力则静默保存
            else
            {
                mPower = info.power;
            }
        }
    }

    IEnumerator PlayPowerAni(int addnum)
    {
        // The 0.2 second delay lets ptwShowPower start before the number starts rolling.
        yield return new WaitForSeconds(0.2f);
        powerhint.RollNumFromBegin(addnum);
    }

    #endregion

}
