/*
 * Tracks the buffs active on one map entity through two indexes over the same BuffData objects.
 * One is keyed by the server buff id. The other is keyed by the config's dataType, so the latest
 * buff of each type can be looked up. Every add writes both indexes, and every remove keeps them
 * in step. The type checks (invisible, disabled) read only the type index. The id checks and the
 * list read only the id index.
 */
using System.Collections.Generic;
using Config;
using NetProtocol;
using PureMVC.Patterns;
using UnityEngine;

public class BuffVO
{
    // Buffcfg.dataType of the buffs with their own effect (MapBuffItemManager.ShowBuffEffect); src/
    // gives no values: declaration order, from 1 so that 0 stays a plain buff.
    public enum DataType { ChangeColor = 1, OpenChest, Invincible, Cross }

    /// <summary>
    /// Keyed by server buff id. An add with an existing id replaces the stored entry.
    /// </summary>
    private Dictionary<long, BuffData> buffDict = new Dictionary<long, BuffData>();
    /// <summary>
    /// Keyed by infoCfg.dataType, not by buff or config id, so it holds one buff per type:
    /// whichever of that type was added last.
    /// </summary>
    private Dictionary<long, BuffData> buffCfgDict = new Dictionary<long, BuffData>();

    public BuffVO()
    {
    }

    //增加一个buff
    public void addBuff(long id, PlayerBuffInfo buffInfo, Buffcfg buffCFG)
    {
        // The BuffData is built first, but it is dropped without being stored when the config is
        // missing. The null-config log in the other overload is therefore reached only by callers
        // that pass a BuffData directly.
        BuffData data = new BuffData();
        data.id = id;
        data.info = buffInfo;
        data.cfgID = buffInfo.buffcid;
        data.infoCfg = buffCFG;

        if (buffCFG == null)
        {
            return;
        }

        addBuff(id, data);
    }

    /// <summary>
    /// The buff is stored by id before the config check. A BuffData without a config still appears
    /// in getBuff, hasBuff and getBuffList, but not in the type index.
    /// </summary>
    public void addBuff(long id, BuffData data)
    {
        if (!buffDict.ContainsKey(id))
        {
            buffDict.Add(id, data);
        }
        else
        {
            buffDict.Remove(id);
            buffDict.Add(id, data);
        }

        if (data.infoCfg == null)
        {
            //DataError
            DaltaVo.LogError("-------------------->buff cfg daa lost!     " + data.cfgID, string.Empty);
            return;
        }

        if (!buffCfgDict.ContainsKey(data.infoCfg.dataType))
        {
            buffCfgDict.Add(data.infoCfg.dataType, data);
        }
        else
        {
            //删除旧状态
            buffCfgDict.Remove(data.infoCfg.dataType);
            buffCfgDict.Add(data.infoCfg.dataType, data);
        }
    }

    /// <summary>
    /// Swaps only the network record. cfgID, infoCfg and the type index keep the values from
    /// addBuff. An unknown id is ignored.
    /// </summary>
    public void updateBuff(long id, PlayerBuffInfo datainfo)
    {
        BuffData buffObj = getBuff(id);
        if (buffObj != null)
        {
            buffObj.info = datainfo;
        }
    }

    public void removeBuff(long id)
    {
        if (hasBuff(id))
        {
           
            DaltaVo.LogError("remove buff :" + buffDict[id].infoCfg.dataType,"buff");

            // Removes the type entry only while it still belongs to this buff id.
            BuffData current;
            if (buffCfgDict.TryGetValue(buffDict[id].infoCfg.dataType, out current) && current.id == id)
            {
                buffCfgDict.Remove(buffDict[id].infoCfg.dataType);
            }

            buffDict.Remove(id);
        }
    }


    //获取Buff数据
    public BuffData getBuff(long id)
    {
        // Returns null for an unknown id, so callers must check the result.
        if (hasBuff(id))
        {
            return buffDict[id];
        }
        return null;
    }

    //查看是否含有一个buff状态
    public bool hasBuffByType(long cfgID)
    {
        // Despite the parameter name, this matches dataType keys, not config ids. Use
        // hasBuffByCfgID to check a config id.
        return buffCfgDict.ContainsKey(cfgID);
    }

    //查看是否含有一个buff ID
    public bool hasBuff(long id)
    {
        return buffDict.ContainsKey(id);
    }

    /// <summary>
    /// Checks the type index for dataType key 4.
    /// </summary>
    public bool HasInVisibleBuff()
    {
        return hasBuffByType(4);
    }

    /// <summary>
    /// True when any one of the five listed dataType keys is present.
    /// </summary>
    public bool HasDisableBuff()
    {
        return hasBuffByType(20)
            || hasBuffByType(7) || hasBuffByType(8)
            || hasBuffByType(21) || hasBuffByType(56);
    }

    //获取Buff列表
    public List<BuffData> getBuffList()
    {
        // Copies the values into a new list, so the caller can change the list without touching
        // the dictionary.
        return new List<BuffData>(buffDict.Values);
    }

    /// <summary>
    /// Linear scan over every stored buff, comparing the config id rather than the type.
    /// </summary>
    public bool hasBuffByCfgID(int id)
    {
        foreach (var buffdata in buffDict.Values)
        {
            if (buffdata.cfgID == id) return true;
        }

        return false;
    }

   

    /// <summary>
    /// Empties both indexes together so they cannot disagree.
    /// </summary>
    public void Reset()
    {
        buffDict.Clear();
        buffCfgDict.Clear();
    }
}
