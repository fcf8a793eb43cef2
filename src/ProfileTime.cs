/*
 * Stores the latest DateTime.Now tick count per string key in a static dictionary shared by all
 * callers, using "global" as the default key. Begin and End both overwrite the stored value, and
 * GetLastTick returns it, or 0 for an unknown key.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ProfileTime
{
    const string GLOBAL = "global";
    static Dictionary<string, long> lastTicks = new Dictionary<string, long>();

    public static void Begin(string obj = GLOBAL)
    {
        SetLastTick(obj, DateTime.Now.Ticks);
    }

    public static void End(string msg, string obj = GLOBAL)
    {
        long now = DateTime.Now.Ticks;

        SetLastTick(obj, now);
    }

    static void SetLastTick(string obj, long ticks)
    {
        // The indexer adds a new key or replaces the old value, so calling again with the same key
        // keeps only the newest tick count.
        lastTicks[obj] = ticks;
    }

    static long GetLastTick(string obj)
    {
        long lastTick;
        if (lastTicks.TryGetValue(obj, out lastTick))
        {
            return lastTick;
        }
        return 0;
    }
}
