using UnityEngine;
using System.Collections.Generic;
using PrireLin.Managers;

/// <summary>
/// Map database -- a collection of maps.
/// </summary>
[AddComponentMenu("MapEditor/Map Database")]
[ExecuteInEditMode]
public class MapDatabase : MonoBehaviour
{
    /// <summary>
    /// Combined with a map id to form a 32-bit key: database id in the high 16 bits, map id in the
    /// low 16 bits.
    /// </summary>
    public int databaseID;
    public List<Config.MapBase> maps = new List<Config.MapBase>();

    static MapDatabase[] mList;

    /// <summary>
    /// The cached list is rebuilt lazily whenever any database is enabled or disabled.
    /// </summary>
    static bool mIsDirty = true;

    static public MapDatabase[] list
    {
        get
        {
            if (mIsDirty)
            {
                mIsDirty = false;
                // Only active databases are included, so maps in a disabled database are not
                // found.
                mList = NGUITools.FindActive<MapDatabase>();
            }
            return mList;
        }
    }

    void OnEnable() { mIsDirty = true; }
    void OnDisable() { mIsDirty = true; }


    /// <summary>
    /// Convenience function -- the map with the specified number in this database.
    /// </summary>

    Config.MapBase Getmap(int id16)
    {
        for (int i = 0, imax = maps.Count; i < imax; ++i)
        {
            Config.MapBase map = maps[i];
            if (map.id == id16) return map;
        }
        return null;
    }

    static MapDatabase GetDatabase(int dbID)
    {
        for (int i = 0, imax = list.Length; i < imax; ++i)
        {
            MapDatabase db = list[i];
            if (db.databaseID == dbID) return db;
        }
        return null;
    }

    /// <summary>
    /// Locate a map by the specified number.
    /// </summary>

    static public Config.MapBase FindByID(int id32)
    {
        // Splits the key, for example 0x00030005 becomes database 3 and map 5.
        MapDatabase db = GetDatabase(id32 >> 16);
        return (db != null) ? db.Getmap(id32 & 0xFFFF) : null;
    }

    /// <summary>
    /// Locate a map by its name, without concern for the number prefix.
    /// </summary>

    static public Config.MapBase FindByName(string exact)
    {
        for (int b = 0, bmax = list.Length; b < bmax; ++b)
        {
            MapDatabase db = list[b];

            for (int i = 0, imax = db.maps.Count; i < imax; ++i)
            {
                Config.MapBase map = db.maps[i];
                // Returns the first match across databases in list order; duplicate names after it
                // are ignored.
                if (map.name == exact)
                {
                    return map;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Find the map's number within the database, based on the specified map.
    /// </summary>

    static public int FindMapID(Config.MapBase map)
    {
        for (int b = 0, bmax = list.Length; b < bmax; ++b)
        {
            MapDatabase db = list[b];
            // Inverse of FindByID. If the map id does not fit in 16 bits, its high bits overlap
            // the database id. -1 means the map is in no active database.
            if (db.maps.Contains(map)) return (db.databaseID << 16) | map.id;
        }
        return -1;
    }
}
