/*
 * Tracks every avatar on the current map in one dictionary keyed by AvatarKey and drives their
 * views. addAvatarData registers an avatar and, once the scene is loaded, ShowPlayerView places
 * its view under the player layer. UpdatePlayerSight then shows or hides views by the hero's sight
 * area, and RecycleAvatar removes an entry and returns its view to the pool or destroys it. The
 * static avatarCount follows additions and removals, and showAvatarCount holds how many avatars
 * were in sight at the last sight update.
 */
using JZWLBaseEngine = PrireLin.ZALMERIOBaseEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using PrireLin.Managers;
using PrireLin;

public class MapAvatarManager : ManagerTemplate<MapAvatarManager>
{
    /// <summary>
    /// Key format is id followed by type name, so the same id under two types gives two entries.
    /// </summary>
    protected Dictionary<string, MapAvatarData> scenePlayerDataDict = new Dictionary<string, MapAvatarData>();
    static public int showAvatarCount = 0;

    static public int avatarCount = 0;

    protected override void OnInit()
    {
        base.OnInit();
    }

    protected override void OnDispose()
    {
        // Passing true recycles heroes as well and destroys all views instead of pooling them.
        reset(true);
    }

    /// <summary>
    /// 雾内玩家列表
    /// </summary>
    public IMapDepth[] VisiblePlayerData
    {
        get
        {
            List<IMapDepth> list = new List<IMapDepth>();
            foreach (MapAvatarData avatar in scenePlayerDataDict.Values)
            {
                // Reads the PlayerView getter, which can return null, so the array may hold null
                // entries.
                list.Add(avatar.PlayerView);
            }
            return list.ToArray();
        }
    }

    public void UpdatePlayerSight(bool isSceneEnter = false) {
        // Counter restarts on each call and counts only avatars inside the hero's sight, excluding
        // the local player and, outside scene entry, its pet.
        showAvatarCount = 0;
        foreach (MapAvatarData avatarData in scenePlayerDataDict.Values) {
            if (PlayerManager.instance.isMe(avatarData.PlayerVO))
            {
                continue;
            }

            if (!isSceneEnter && PlayerManager.instance.isMyPet(avatarData.PlayerVO)) {
                continue;
            }

            if (avatarData.AvatarView != null) {
                if (PlayerManager.instance.IsInHeroSightArea(avatarData.PlayerVO.toGridPos))
                {
                    showAvatarCount++;
                    // Only inactive views go through ShowPlayerView, so an avatar already shown is
                    // not re-parented or re-positioned.
                    if (!avatarData.AvatarView.activeInHierarchy) {
                        ShowPlayerView(avatarData);
                    }
                }
                else
                {
                    // Out-of-sight views are only deactivated and keep their registry entry.
                    avatarData.AvatarView.gameObject.SetActive(false);
                }
            }
        }
    }

    public GameObject ShowPlayerView(MapAvatarData avatar) {
        GameObject ViewObj = avatar.AvatarView;
        ViewObj.SetActive(true);
        // The position and move controller below are applied to the object that AddChild returns
        // under PlayerLayer.
        ViewObj = NGUITools.AddChild(MapSceneManager.instance.PlayerLayer, ViewObj, false);
        PlayerVO VO = avatar.PlayerVO;
        avatar.PlayerView.Init(); //加载玩家搬运的data进入进行初始化

        // The view is snapped to the center of the grid cell at the avatar's target grid position.
        ViewObj.transform.position = MapSceneManager.PathGrid.GetCellCenter((int)VO.toGridPos.x, (int)VO.toGridPos.y);

        // Remote players get a PlayerMoveController, added on first show; an existing one is set
        // to its final position state. The local player and NPCs skip this step.
        if (!PlayerManager.instance.isMe(avatar.PlayerVO) && avatar.AvatarType!= PlayerData.PlayerType.NPC ) {
            PlayerMoveController moveController = ViewObj.GetComponent<PlayerMoveController>();
            if (moveController == null) {
                ViewObj.AddComponent<PlayerMoveController>();
            } else {
                moveController.SetFinalPositionState();
            }
        }
        return ViewObj;
    }

    public void RecycleAvatar(long playerId, PlayerData.PlayerType playerType)
    {
        MapAvatarData avatarData = GetAvatarData(playerId, playerType);
        if (avatarData != null)
        {
            RecycleAvatar(avatarData);
        }
        else
        { //客户端没有此playerID
            // An unknown id and type pair is reported through the error log and nothing is
            // recycled.
            ErrorLogManager.instance.SendErrorLog("RecycleAvatar not exist      ID:" + playerId + "  playerType:" + playerType);
        }
    }

    public void RecycleAvatar(MapAvatarData avatarData, bool isDestroy = false)
    {
        // Steps that read AvatarView or PlayerView run first, because avatarData.Reset at the end
        // clears the view reference that the PlayerView getter depends on.
        FightManager.instance.cleanCurTarget(avatarData.AvatarView);
        
        avatarData.PlayerView.setAlpha(1);
        PlayerData.PlayerType type = avatarData.AvatarType;
        
        removeAvatarData(avatarData);

        avatarData.PlayerVO.Reset();
        avatarData.PlayerView.Reset();

        if (isDestroy)
        {
            GameObject.Destroy(avatarData.AvatarView);
        }
        else
        {
            // The pool tag is the type name, so pooled views are grouped by player type.
            Pool.Recycle(avatarData.AvatarView, type.ToString());
        }

        avatarData.Reset();
    }




    public MapAvatarData GetAvatarData(PlayerVO rs)
    {
        String key = rs.playerID + rs.type.ToString();
        if (scenePlayerDataDict.ContainsKey(key))
        {
            return scenePlayerDataDict[key];
        }
        return null;
    }

    /// <summary>
    /// 根据ID和类型获取Avatar的数据
    /// </summary>
    /// <param name="playerId"></param>
    /// <param name="playerType"></param>
    /// <returns></returns>
    public MapAvatarData GetAvatarData(long playerId, PlayerData.PlayerType playerType)
    {
        String key = playerId + playerType.ToString();
        if (scenePlayerDataDict.ContainsKey(key))
        {
            return scenePlayerDataDict[key];
        }
        return null;
    }

    /// <summary>
    /// 非Add SetAvatar的调用
    /// </summary>
    /// <param name="playerData"></param>
    public void addAvatarData(MapAvatarData playerData)
    {
        // A duplicate key leaves the dictionary and avatarCount unchanged, yet the view is still
        // shown when the scene is loaded.
        if (playerData != null && !scenePlayerDataDict.ContainsKey(playerData.AvatarKey))
        {
            scenePlayerDataDict.Add(playerData.AvatarKey, playerData);
            avatarCount++;
        }
        if (MapSceneManager.IsSceneLoaded)
        {
            ShowPlayerView(playerData);
        }
    }

    private void removeAvatarData(MapAvatarData playerData)
    {
        if (scenePlayerDataDict.ContainsKey(playerData.AvatarKey))
        {
            scenePlayerDataDict.Remove(playerData.AvatarKey);
            avatarCount--;
        }
    }

    private void removeAvatarData(long playerID, PlayerData.PlayerType type)
    {
        string key = playerID + type.ToString();
        if (scenePlayerDataDict.ContainsKey(key))
        {
            scenePlayerDataDict.Remove(key);
            avatarCount--;
        }
    }
    public GameObject getPlayerView(long playerID, PlayerData.PlayerType type)
    {
        MapAvatarData avatar = getAvatarData(playerID, type);
        if (avatar != null)
        {
            return avatar.AvatarView;
        }
        return null;
    }

    /// <summary>
    /// 获取当前场景显示的玩家&&怪
    /// </summary>
    /// <param name="activeOnly">获取当前显示的玩家</param>
    /// <returns></returns>
    public List<MapAvatarData> getScenePlayers(bool activeOnly = false)
    {
        List<MapAvatarData> result = new List<MapAvatarData>();
        foreach (MapAvatarData avatar in scenePlayerDataDict.Values)
        {
            // Avatars without a view are never returned; activeOnly further keeps only views
            // active in the hierarchy.
            if (avatar.AvatarView != null)
            {
                if (activeOnly)
                {
                    if (avatar.AvatarView.activeInHierarchy)
                    {
                        result.Add(avatar);
                    }
                }
                else
                {
                    result.Add(avatar);
                }
            }
        }
        return result;
    }
    public MapAvatarData getAvatarData(long playerID, PlayerData.PlayerType type)
    {
        string key = playerID + type.ToString();
        if (scenePlayerDataDict.ContainsKey(key))
        {
            return scenePlayerDataDict[key];
        }
        return null;
    }
    public void reset(bool IsIncludeMe = false)
    {
        // Iterates a snapshot list because RecycleAvatar removes entries from the dictionary,
        // which must not change while it is being enumerated.
        List<MapAvatarData> list = scenePlayerDataDict.Values.ToList();
        if (list.Count > 0)
        {
            for (int i = list.Count - 1; i >= 0; i--)
            {
                MapAvatarData d = list[i];
                if (IsIncludeMe || !d.IsHero)
                {
                    RecycleAvatar(d, true);
                }
            }
        }

        // The counter is set directly rather than from the removals: 0 after a full reset, 1 when
        // hero entries were kept.
        avatarCount = IsIncludeMe ? 0 : 1;
        
    }
    /// <summary>
    /// 更新没有Avatar人物身上的buff显示特效
    /// </summary>
    public void UpdatePlayerBuffEffect() {
        foreach (MapAvatarData avatarData in scenePlayerDataDict.Values)
        {
            List<BuffData> buffLists = avatarData.PlayerVO.buffVO.getBuffList();
            foreach (BuffData buff in buffLists)
            {
                // Each call queues a new tick action for every buff of every registered avatar.
                BuffEffectAtion buffEffect = new BuffEffectAtion(avatarData, buff.info);
                JZWLBaseEngine.AddTickObject(buffEffect);
            }
        }
    }
}
