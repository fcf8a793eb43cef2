/*
 * Bridges game events to town notifications. While registered, it turns player info, equipped
 * skill and scene entered events into TOWN_* PureMVC notifications and handles protocol 12003
 * scene changes. OnRemove detaches the same listeners. EnterScene and reqOncePushPanel send
 * protocols 12001 and 31002.
 */
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Patterns;
using UnityEngine;

public class TownProxy : Proxy
{
    public TownProxy() : base(TownProxy.NAME)
    {
    }

    public override void OnRegister()
    {
        EventManager.instance.AddEventListener(ManagerTemplate<PlayerManager>.instance, "UPDATE_PLAYER_INFO", new EventListener(this.updatePlayerInfo), false, false);
        EventManager.instance.AddEventListener(EventManager.instance, "EQUIP_SKILL_UPDATE", new EventListener(this.refreshSkillIcon), false, false);
        EventManager.instance.AddEventListener(EventManager.instance, "SCENE_ENTERED", new EventListener(this._UpdateMapName), false, false);
        ProtocolManager.instance.AddProtocolListener(12003, new EventListener(this._OnChangeSceneTrigger));
    }

    public override void OnRemove()
    {
        EventManager.instance.RemoveEventListener(ManagerTemplate<PlayerManager>.instance, "UPDATE_PLAYER_INFO", new EventListener(this.updatePlayerInfo));
        EventManager.instance.RemoveEventListener(EventManager.instance, "EQUIP_SKILL_UPDATE", new EventListener(this.refreshSkillIcon));
        EventManager.instance.RemoveEventListener(EventManager.instance, "SCENE_ENTERED", new EventListener(this._UpdateMapName));
        ProtocolManager.instance.RemoveProtocolListener(12003, new EventListener(this._OnChangeSceneTrigger));
    }

    private void updatePlayerInfo(params object[] args)
    {
        this.SendNotification("TOWN_PLAYER_INFO_UPDATE");
    }

    private void refreshSkillIcon(params object[] args)
    {
        this.SendNotification("TOWN_SKILL_ICON_UPDATE");
    }

    private void _UpdateMapName(params object[] args)
    {
        this.SendNotification("TOWN_MAP_NAME_UPDATE");
    }

    private void _OnChangeSceneTrigger(params object[] args)
    {
        DaltaVo.LogError("!!!!!!!!!!!!_OnChangeSceneTrigger-------------------------------", string.Empty);
        // Acts only when the first argument is 0, reading args[1] as the MapPlayerChangeSceneResp.
        if ((int)args[0] == 0)
        {
            MapPlayerChangeSceneResp mapPlayerChangeSceneResp = args[1] as MapPlayerChangeSceneResp;
            // Marks the scene as changing and sets the new map ID. It then clears the target,
            // resets every map-scope manager, the pool and animation resources, moves the player
            // to the reply's coordinates and refreshes UI panels.
            MapSceneManager.SetChangingScene(true);
            MapSceneManager.curMapID = mapPlayerChangeSceneResp.scene_id;
            ManagerTemplate<FightManager>.instance.cleanCurTarget();
            ManagerTemplate<MapAvatarManager>.instance.reset(false);
            ManagerTemplate<MapSceneManager>.instance.reset();
            ManagerTemplate<MapFlagManager>.instance.reset();
            ManagerTemplate<MapItemManager>.instance.reset();
            ManagerTemplate<MapBuffItemManager>.instance.reset();
            ManagerTemplate<MonsterManager>.instance.reset();
            ManagerTemplate<PetManager>.instance.reset();
            ManagerTemplate<MapChestManager>.instance.reset();
            ManagerTemplate<NpcManager>.instance.reset();
            ManagerTemplate<PlayerManager>.instance.playerView.SetActive(false);
            FightManager.CleanAutoATKState();
            Pool.CleanAll();
            ManagerTemplate<AniResManager>.instance.reset(false);
            PlayerManager.me.x = mapPlayerChangeSceneResp.x;
            PlayerManager.me.y = mapPlayerChangeSceneResp.y;
            ManagerTemplate<UIManager>.instance.UpdateUIPanel();
            // LoadScene is raised only after all resets and the position update, with the scene
            // id, the direction as a short, and false.
            StateMachine.Instance.Event("LoadScene", new object[]
            {
                mapPlayerChangeSceneResp.scene_id,
                (short)mapPlayerChangeSceneResp.dir,
                false
            });
        }
    }

    public void EnterScene()
    {
        ProtocolManager.instance.SendMessage(12001, null);
    }

    public void reqOncePushPanel(object body)
    {
        ProtocolManager.instance.SendMessage(31002, body);
    }

    public void transferPlayer(Vector2 pos)
    {
    }

    /// <summary>
    /// Hides the base NAME. TownModule registers and removes the proxy under this value.
    /// </summary>
    public new static string NAME = "TownProxy";
}
