/*
 * Keeps the map's pet avatars in step with server messages: sync messages create or remove pet
 * avatars, walk messages move them, and one skill's results for the own pet go to its MyPetManager
 * component. Pets that arrive before the scene has loaded are held in enterPetInfoDict and created
 * when SCENE_INITED fires. petInfoDict maps pet ids to their PlayerVO. petAvatarData is the pet
 * whose id equals the hero's player id. Avatars are registered with and looked up in
 * MapAvatarManager under the Pet player type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using NetProtocol;
using PrireLin.Managers;
using Config;

public class PetManager : ManagerTemplate<PetManager>
{
    PetDataTbl _petTbl;
    public MapAvatarData petAvatarData;
    public Dictionary<Int64, PlayerVO> petInfoDict = new Dictionary<Int64, PlayerVO>();
    /// <summary>
    /// Holds pet enter infos that arrived while the scene was not loaded, keyed by pet id. A newer
    /// info for the same id overwrites the older one, and a delete message drops the pending entry.
    /// </summary>
    public Dictionary<Int64, PetInfo> enterPetInfoDict = new Dictionary<Int64, PetInfo>();
    public int lostTimes = 0;
    private long LastMoveTime = 0;

    protected override void OnInit()
    {
        ProtocolManager.instance.AddProtocolListener(14001, new EventListener(_OnUseSkillComplete));
        ProtocolManager.instance.AddProtocolListener(12502, new EventListener(OnMapPetSynResp));
        ProtocolManager.instance.AddProtocolListener(12303, new EventListener(OnMapPetWalkResp));
        _petTbl = DataManager.instance.GetData<PetDataTbl>(ResConfig.TPL_PET);
        EventManager.instance.AddEventListener(EventManager.instance, "SCENE_INITED", new EventListener(OnSceneEntered), false, false);
    }

    protected override void OnDispose()
    {
        ProtocolManager.instance.RemoveProtocolListener(14001, new EventListener(_OnUseSkillComplete));
        ProtocolManager.instance.RemoveProtocolListener(12502, new EventListener(OnMapPetSynResp));
        ProtocolManager.instance.RemoveProtocolListener(12303, new EventListener(OnMapPetWalkResp));
        EventManager.instance.RemoveEventListener(EventManager.instance, "SCENE_INITED", new EventListener(OnSceneEntered));

        base.OnDispose();
    }

    private void OnSceneEntered(params object[] args)
    {
        // Creates every buffered pet and then empties the buffer, so a later scene init does not
        // create them again.
        foreach (PetInfo info in enterPetInfoDict.Values)
        {
            createPet(info);
        }
        enterPetInfoDict.Clear();
    }

    public void reset()
    {
        petInfoDict.Clear();
        enterPetInfoDict.Clear();
    }

    void _OnUseSkillComplete(params object[] args)
    {
        // args[0] is a status code, and only 0 is handled. Only skill 160001 is forwarded, and
        // only when its user_id matches the own pet's player id.
        if ((int)args[0] == 0)
        {
            UseSkillResp tmp = args[1] as UseSkillResp;
            if (tmp.skill_id != 160001)
                return;

            if (petAvatarData != null && tmp.user_id == petAvatarData.PlayerVO.playerID)
                  petAvatarData.PlayerView.GetComponent<MyPetManager>().FightResp(tmp);
        }
    }

    private void OnMapPetWalkResp(params object[] args)
    {
        MapPetWalkResp tmp = args[1] as MapPetWalkResp;
        MapAvatarData data = getAvatarData(tmp.pet_id);
        if (data == null)
            return;
        // Any mode other than 2 stores the mode in IsMoveStop and sets only the target cell. Mode
        // 2 snaps the avatar to the cell centre and sets the target equal to the current cell, so
        // no movement is left pending. For example, mode 2 at (5,7) makes both curGridPos and
        // toGridPos (5,7).
        if (tmp.mode != 2)
        {
            data.PlayerVO.IsMoveStop = tmp.mode;
            data.PlayerVO.toGridPos = new Vector2(tmp.pos_x, tmp.pos_y);
        }
        else
        {
            data.PlayerVO.curGridPos = new Vector2(tmp.pos_x, tmp.pos_y);
            Vector3 pos = MapSceneManager.PathGrid.GetCellCenter(tmp.pos_x, tmp.pos_y);
            data.AvatarView.transform.position = pos;
            data.PlayerVO.toGridPos = data.PlayerVO.curGridPos;
        }
    }

    private void OnMapPetSynResp(params object[] args)
    {
        MapPetSynResp tmp = args[1] as MapPetSynResp;
        if (tmp.pet_enter_infos.Length > 0)
        {
            foreach (PetInfo info in tmp.pet_enter_infos)
            {
                if (!MapSceneManager.IsSceneLoaded)
                {
                    enterPetInfoDict[info.pet_id] = info;
                    continue;
                }

                // An avatar that already has this id is recycled and dropped from petInfoDict
                // before it is created again. createPet uses Dictionary.Add, which throws on a
                // duplicate key.
                MapAvatarData data = getAvatarData(info.pet_id);
                if (data != null)
                {
                    MapAvatarManager.instance.RecycleAvatar(data, false);
                    if (petInfoDict.ContainsKey(info.pet_id))
                    {
                        petInfoDict.Remove(info.pet_id);
                    }
                }

                createPet(info);
            }
        }
        if (tmp.del_pet_ids.Length > 0)
        {
            foreach (Int64 petId in tmp.del_pet_ids)
            {
                if (enterPetInfoDict.ContainsKey(petId))
                {
                    enterPetInfoDict.Remove(petId);
                }

                MapAvatarData data = getAvatarData(petId);
                if (data != null)
                {
                    // The id leaves petInfoDict even when the pet is dead, although a dead pet's
                    // avatar is not recycled here.
                    if (petInfoDict.ContainsKey(petId))
                    {
                        petInfoDict.Remove(petId);
                    }
                    // 如果不是死亡状态,直接删除
                    if (!data.PlayerVO.isDead())
                    {
                        MapAvatarManager.instance.RecycleAvatar(data, false);
                        // The own-pet reference is cleared only when the removed id is the hero's
                        // id.
                        if (petId == PlayerManager.heroVO.playerID)
                        {
                            petAvatarData = null;
                        }
                    }
                }
            }
        }
    }

    //创建角色
    private MapAvatarData createPet(PetInfo info)
    {
        // The pool key joins the doc id with the enum name, so doc id 3001 gives "3001Pet". The
        // same string also becomes the GameObject name.
        string id = info.pet_doc_id.ToString() + PlayerData.PlayerType.Pet.ToString();

        GameObject playerView = Pool.Get(id, ResConfig.MAP_PLAYER_VIEW);
        playerView.name = id;
        PlayerVO playerVO = playerView.GetComponent<PlayerVO>();
        playerVO.InitData(info);

        MapAvatarData playerAvatarData = MapAvatarData.CreateAvatarData(playerVO, playerView);
        MapAvatarManager.instance.addAvatarData(playerAvatarData);

        petInfoDict.Add(info.pet_id, playerAvatarData.PlayerVO);
        // The own pet is recognised by its pet id being equal to the hero's player id.
        if (info.pet_id == PlayerManager.heroVO.playerID)
        {
            petAvatarData = playerAvatarData;
            playerAvatarData.AvatarView.AddComponent<MyPetManager>();
        }

        return playerAvatarData;
    }

    public MapAvatarData getAvatarData(long id)
    {
        return MapAvatarManager.instance.getAvatarData(id, PlayerData.PlayerType.Pet);
    }

    public PetData GetPetData(int PetDocID)
    {
        // Searches the table linearly and returns the default value when no entry has this doc id.
        return _petTbl.data.Find((e) => { return e.petDocId == PetDocID; });
    }

    public bool IsMyPet(PlayerVO pet)
    {
        if (!IsPet(pet)) return false;
        if (petAvatarData == null) 
            return false;
        // Compares by reference with the own pet's PlayerVO.
        return pet == petAvatarData.PlayerVO;
    }

    public static bool IsPet(PlayerVO pet)
    {
        return pet.type == PlayerData.PlayerType.Pet;
    }
}
