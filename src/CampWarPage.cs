/*
 * Holds two page behaviours for the camp war panel. CampEnterWarPage routes its single enter
 * button by mode flags that other code sets: cross-server battle, encounter, monster attack, boss
 * home, eat chicken, or a camp war join by default. OnDisable clears every flag.
 * CampNpcRequestPage sends the camp war apply request when its button is clicked.
 */
using UnityEngine;

using com.game;
using com.game.manager;
using com.game.vo;
using com.game.module.test;
using com.game.module.core;

using PureMVC.Core;
using PureMVC.Interfaces;
using PureMVC.Patterns;

using Pathfinding;

using PrireLin.Managers;
using PrireLin.Managers.Helper;




#region . CampWar
public class CampEnterWarPage : MonoBehaviour
{
    public UIButton btnEnter;
    public bool _isEncounter;
    public bool _isCrossServiceBattle;
    public bool _isMonsterAtteck;
    public bool _isEatChincken;
    public bool _isBossHome;
    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnEnter).onClick = OnClickbtnEnter;
    }
    /// <summary>
    /// Clearing every flag when the page is hidden keeps a mode from carrying over to the next
    /// showing.
    /// </summary>
    void OnDisable()
    {
        this._isEncounter = false;
        this._isCrossServiceBattle = false;
        this._isMonsterAtteck = false;
        this._isEatChincken = false;
        this._isBossHome = false;
    }
    /// <summary>
    /// Flags are checked in a fixed order, so when several are set only the first in this chain
    /// runs. Each branch clears its own flag, and the camp war panel is closed at the end whichever
    /// branch ran.
    /// </summary>
    void OnClickbtnEnter(GameObject go)
    {

        if (_isCrossServiceBattle)
        {
            Facade.Instance.SendNotification(CrossServiceBatlleCommand.NAME, null, "ENTER_BATTLE_REQ");
            _isCrossServiceBattle = false;

            UIManager.instance.CloseUIPanel("UI/Prefab/CampWar/CampWarPanel");
        }
        else if (_isEncounter)
        {
            UIManager.instance.ShowUIPanel("UI/Prefab/Dungeons/FloorPanel", true,
                             "3",
                              0,
                              null,
                              100
                         );
            _isEncounter = false;
            UIManager.instance.CloseUIPanel("UI/Prefab/CampWar/CampWarPanel");
        }
        else if (_isMonsterAtteck)
        {
            Facade.Instance.SendNotification(CampWarCommand.NAME, null, CampWarNotes.MONSTATR_ATTACK_SCENCE_REQ);
            this._isMonsterAtteck = false;
            UIManager.instance.CloseUIPanel("UI/Prefab/Dungeons/BossShowPanel");
        }
        else if(_isBossHome)
        {

            // The dungeon panel gets the value from GetMaxChapterFunEx joined with "#13", so 5
            // becomes "5#13".
            int _maxFin = DungeonManager.instance.GetMaxChapterFunEx(3, 999);
              
            UIManager.instance.ShowUIPanel("UI/Prefab/Dungeons/DungeonsPanel", true,
             _maxFin + "#13",
              0,
              null,
              100
         );

            _isBossHome = false;
        }
        else if(_isEatChincken)
        {
            UIManager.instance.ShowUIPanel("UI/Prefab/ExcitingAct/ExcitingActPanel", true, "3",
                                   0, null, 100);
            _isEatChincken = false;
        }
        else
        {
            Facade.Instance.SendNotification(CampWarCommand.NAME, null, CampWarNotes.CAMPWAR_JOIN_REQ);
        }
        UIManager.instance.CloseUIPanel("UI/Prefab/CampWar/CampWarPanel");
    }
}
public class CampNpcRequestPage : MonoBehaviour
{
    public UIImageButton btnApply;
    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnApply).onClick = OnClickbtnApply;
    }
    /// <summary>
    /// The request type reaches CampWarProxy.ApplyCampWar through CampWarCommand.
    /// </summary>
    void OnClickbtnApply(GameObject go)
    {
        Facade.Instance.SendNotification(CampWarCommand.NAME, null, CampWarNotes.CAMPWAR_APPLY_REQ);
    }
}
#endregion
