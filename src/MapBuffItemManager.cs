/*
 * Keeps the map's ground buffs in step with server messages. Enter messages are stored in buffData
 * and, when the scene is loaded, CreateBuffGroup builds or reuses one animated view per position
 * and effect id. Miss messages remove the data and recycle a view once no buff still points at it.
 * BuffViewDict holds one view per group key, while buffView holds one entry per buff instance, so
 * several instances can share a view.
 */
using JZWLBaseEngine = PrireLin.ZALMERIOBaseEngine;
using BuffVo = BuffVO;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using PrireLin.Managers;
using PrireLin;
using NetProtocol;

public class MapBuffItemManager : ManagerTemplate<MapBuffItemManager>
{
    public List<MapSurfaceBufferResp> buffData = new List<MapSurfaceBufferResp>();
    private Dictionary<String, BuffItem> buffView = new Dictionary<String, BuffItem>();
    private Dictionary<String, BuffItem> BuffViewDict = new Dictionary<String,BuffItem>();
    private GameObject MapItemLayer;
    /// <summary>
    /// Effect id marking a buff that affects the block grid; adding or removing such a buff is
    /// followed by Rasterize.
    /// </summary>
    public static int MAP_BLOCK_BUFF_CFG_ID = 71003;

    public IMapDepth[] VisibleBuffData
    {
        get
        {
            // One element per buffView entry, so a view shared by several buff instances appears
            // once for each of them.
            return buffView.Values.ToArray();
        }
    }

    protected override void OnInit()
    {   
        // These listeners are paired with the removals in OnDispose, which must use the same ids,
        // targets and handlers.
        ProtocolManager.instance.AddProtocolListener(12103, _OnMapBuffEnter);
        ProtocolManager.instance.AddProtocolListener(12203, _OnMapBuffMiss);
        EventManager.instance.AddEventListener(PlayerManager.instance, "TOWN_BUFF_UPDATE", OnPlayerBuffChange);
        EventManager.instance.AddEventListener(EventManager.instance, "SCENE_INITED", OnSceneLoaded);
    }

    protected override void OnDispose()
    {
        reset();
        ProtocolManager.instance.RemoveProtocolListener(12103, _OnMapBuffEnter);
        ProtocolManager.instance.RemoveProtocolListener(12203, _OnMapBuffMiss);
        EventManager.instance.RemoveEventListener(PlayerManager.instance, "TOWN_BUFF_UPDATE", OnPlayerBuffChange);
        EventManager.instance.RemoveEventListener(EventManager.instance, "SCENE_INITED", OnSceneLoaded);
    }

    private void OnPlayerBuffChange(params object[] args) {
        // The block grid is rasterized again only when at least one block buff is stored.
        List<MapSurfaceBufferResp> list = ManagerTemplate<MapBuffItemManager>.instance.getBlockBuffItemsList();
        if (list.Count > 0)
        {
            MapSceneManager.BlockGridComponent.Rasterize();
        }
    }
    private void OnSceneLoaded(params object[] args) {
        // Builds views for stored buffs only while IsSceneLoaded is still false at the moment
        // SCENE_INITED fires.
        if (!MapSceneManager.IsSceneLoaded) {
            foreach (MapSurfaceBufferResp rs in buffData)
            {
                CreateBuffGroup(rs);
            }
        }
    }

    private void _OnMapBuffEnter(params object[] args)
    {
        // args[0] is a status code; only 0 stores the buff, and any other value is just logged.
        if ((int)args[0] == 0)
        {
            MapSurfaceBufferResp rs = args[1] as MapSurfaceBufferResp;
            AddBuffData(rs);
            if (MapSceneManager.IsSceneLoaded)
            {
                CreateBuffGroup(rs);
            }
        }
        else
        {
            DaltaVo.Log("_OnMapBuffEnter Error");
        }
    }

    private void AddBuffData(MapSurfaceBufferResp rs)
    {
        buffData.Add(rs);
    }

    private void AddBuffView(MapSurfaceBufferResp rs, BuffItem item,string namePreFix)
    {
        // Example: group key "buffItem3_4_500" and index 7 give "buffItem3_4_500_7"; an existing
        // key is kept, not overwritten.
        String key = namePreFix + "_" + rs.index;
        if (!buffView.ContainsKey(key))
        {
            buffView[key] = item;
        }
    }

    private void CreateBuffGroup(MapSurfaceBufferResp rs)
    {
        // Group key joins position and effect id, e.g. position 3,4 and effect 500 give
        // "buffItem3_4_500", so buffs with the same effect on one cell share a single view.
        String key = "buffItem"+rs.pos_x+"_"+rs.pos_y+"_"+rs.effectid;
        BuffItem item = null;
        string resName = PlayerManager.instance.GetBuffCfg(rs.effectid).resId;
        // Rasterize runs before the resId check, so a block buff updates the grid even when it has
        // no visual.
        if (rs.effectid == MAP_BLOCK_BUFF_CFG_ID) {
            MapSceneManager.BlockGridComponent.Rasterize();
        }
        // A resId of "0" means no view is created and the buff is not added to buffView.
        if (resName == "0") {
            return;
        }
        if (!BuffViewDict.ContainsKey(key))
        {
            int index = MapSceneManager.PathGrid.GetIndex(rs.pos_x, rs.pos_y);
            Vector3 vec = MapSceneManager.PathGrid.GetCellCenter(index);
            String prefabName = "Animation/Effect/" + resName+"_animation";
            
            GameObject prefab = Pool.GetPrefab(prefabName) as GameObject;
            GameObject view = Pool.Get(rs.effectid.ToString(), "UI/Prefab/Map/BuffEffect");
            item = view.GetComponent<BuffItem>();
            item.setData(rs);
            tk2dSpriteAnimator animator = view.GetComponent<tk2dSpriteAnimator>();
            // The animation library comes from the effect prefab, and the clip is looked up by the
            // resId name, then set to loop from frame 0.
            animator.Library = prefab.GetComponent<tk2dSpriteAnimation>();
            animator.DefaultClipId = animator.Library.GetClipIdByName(resName);
            animator.DefaultClip.wrapMode = tk2dSpriteAnimationClip.WrapMode.Loop; 
            animator.SetFrame(0);
            animator.Play();
            GameObject mapEffectLayer = NGUITools.AddChild(GetMapEffectLayer(), view, false);
            view.transform.localScale = new Vector3(60, 60, 0);
            view.transform.position = vec;
            view.transform.localPosition = view.transform.localPosition;
            view.name = key;
            BuffViewDict.Add(view.name, item);
            tk2dSprite sprite = view.GetComponent<tk2dSprite>();
            Color color = sprite.color;
            color.a = MapSceneManager.PathGrid.IsNodeCovered(index) ? 0.5f : 1.0f;
            sprite.color = color;
        }
        else
        {
            item = BuffViewDict[key];
        }
        AddBuffView(rs, item, key);
        
        item.gameObject.SetActive(true);
        // The looping sound starts on every call, including when an existing view is reused.
        MusicManager.instance.PlayMusic("120901_3", 0f);
    }


    public GameObject GetMapEffectLayer()
    {
        if (MapItemLayer == null)
        {
            // Looked up by name and cached; the lookup repeats on each call while the object is
            // not found.
            MapItemLayer = GameObject.Find("GroundBuffLayer");
        }
        return MapItemLayer;
    }

   

    private void _OnMapBuffMiss(params object[] args)
    {
        if ((int)args[0] == 0)
        {
            MapSurfaceBuffMissResp rs = args[1] as MapSurfaceBuffMissResp;
            // Rebuilds the keys used by CreateBuffGroup and AddBuffView: effect_cid takes the
            // place of effectid in the group key, and effect_id takes the place of index.
            string groupPrefix = "buffItem" + rs.pos_x + "_" + rs.pos_y;
            for (int i = 0; i < rs.effect_info.Length; i++)
            {
                if (rs.effect_info[i] != null)
                {
                    long index = rs.effect_info[i].effect_id;
                    string groupName = groupPrefix+"_"+rs.effect_info[i].effect_cid;
                    
                    String key =  groupName + "_" + index;
                    if (buffView.ContainsKey(key))
                    {
                        BuffItem buff = buffView[key];
                        buffView.Remove(key);
                        // The view is recycled only when no other buffView entry still refers to
                        // it, so a shared view survives until its last buff leaves.
                        if (buff != null && !buffView.ContainsValue(buff)) {
                            if (BuffViewDict.ContainsKey(groupName)){
                                BuffViewDict.Remove(groupName);
                            }
                            Pool.Recycle(buff.gameObject, buff.buffData.effectid.ToString());

                        }
                    }
                    
                    // Data is matched by index alone, whether or not a view was found above.
                    MapSurfaceBufferResp mBuff = buffData.Find(e => e.index == index);
                    if (mBuff != null) {
                        buffData.Remove(mBuff);
                        if (mBuff.effectid == MAP_BLOCK_BUFF_CFG_ID) {
                            MapSceneManager.BlockGridComponent.Rasterize();
                        }
                        mBuff = null;
                    }
                }
            }
            // The sound stops only once no group view remains.
            if (BuffViewDict.Count == 0)
            {
                MusicManager.instance.StopMusic("120901_3");
            }
        }
        else
        {
            DaltaVo.Log("_OnMapBuffMiss Error");
        }

    }

   
    public void ShowBuffEffect(MapAvatarData avatarData,Config.Buffcfg buffData,NetProtocol.PlayerBuffInfo info) {
        // Chooses one tick action by the config dataType; any other type gets the generic
        // BuffEffectAtion, and config id 10012 also gets a green color action.
        if (buffData.dataType == (int)BuffVo.DataType.ChangeColor)
        {
            ChangeColorBuffEffectAction buffEffect = new ChangeColorBuffEffectAction(avatarData, info, Color.black);
            JZWLBaseEngine.AddTickObject(buffEffect);
        }
        else if (buffData.dataType == (int)BuffVo.DataType.OpenChest)
        {
            OpenChestBuffEffectAction buffEffect = new OpenChestBuffEffectAction(avatarData, info);
            JZWLBaseEngine.AddTickObject(buffEffect);
        }
        else if (buffData.dataType == (int)BuffVo.DataType.Invincible)
        {
            InvincibleBuffEffectAction buffEffect = new InvincibleBuffEffectAction(avatarData, info);
            JZWLBaseEngine.AddTickObject(buffEffect);
        }
        else if (buffData.dataType == (int)BuffVo.DataType.Cross)
        {
            CrossBuffEffectAction buffEffect = new CrossBuffEffectAction(avatarData, info);
            JZWLBaseEngine.AddTickObject(buffEffect);
        }
        else {
            BuffEffectAtion buffEffect = new BuffEffectAtion(avatarData, info);
            JZWLBaseEngine.AddTickObject(buffEffect);
            if (buffData.id == 10012) {
                ChangeColorBuffEffectAction changecolorAction = new ChangeColorBuffEffectAction(avatarData, info, Color.green);
                JZWLBaseEngine.AddTickObject(changecolorAction);
            }
        }
    }

    public void reset() {
        // Views are recycled per buffView entry with the effect id as pool tag, and then all three
        // collections are emptied.
        foreach (BuffItem buff in buffView.Values)
        {
            Pool.Recycle(buff.gameObject, buff.buffData.effectid.ToString());
        }
        BuffViewDict.Clear();
        buffData.Clear();
        buffView.Clear();
    }

    public List<MapSurfaceBufferResp> getBlockBuffItemsList()
    {
        List<MapSurfaceBufferResp> list = new List<MapSurfaceBufferResp>();
        foreach (MapSurfaceBufferResp item in buffData)
        {
            if (item.effectid == MAP_BLOCK_BUFF_CFG_ID) {
                list.Add(item);
            }
        }
        return list;
    }
}
