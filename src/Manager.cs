/*
 * Keeps a static registry of ManagerDispose objects keyed by GetName and disposes them in
 * registration order. AddInstance stamps each object with the registry size at the time of the
 * call, so the first object gets order 0, the next 1 and so on. Dispose sorts by that order,
 * disposes every entry not named in a filter list, and then leaves only the filtered entries
 * registered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Manager
{
    static Dictionary<string, ManagerDispose> dict = new Dictionary<string, ManagerDispose>();
	public static void AddInstance(ManagerDispose obj)
	{
        int dictCount = dict.Count;
        obj.SetDisposeOrder(dictCount);
		if (dict.ContainsKey(obj.GetName()))
		{
            DaltaVo.LogError("Manager AddInstance Manager[" + obj.GetName() + "] Exict");
            return;
		}
		dict.Add(obj.GetName(), obj);
	}

    public static void Dispose()
    {
        DaltaVo.LogError("Dispose:-------list----------  " + dict.Count);
        Manager.Dispose(new List<ManagerDispose>());
    }

    public static void Dispose(List<ManagerDispose> filterManager)
    {
        DaltaVo.LogError("Dispose");
        List<ManagerDispose> filterManagerList = new List<ManagerDispose>();
        List<ManagerDispose> list = new List<ManagerDispose>(dict.Values);
        list.Sort((ManagerDispose a,ManagerDispose b)=>{
            int aCount = a.GetDisposeOrder(), bCount = b.GetDisposeOrder();
            if (aCount < bCount)
                return -1;
            else if (aCount == bCount)
                return 0;
            return 1;
        });
        // Example: A, B and C are registered with orders 0, 1 and 2, and Dispose([B]) disposes A
        // then C. Matching is by name, so B is kept even if the filter holds a different object
        // with that name.
        list.ForEach((el) =>
        {
            if (filterManager.Find((filterEl)=>{
                return filterEl.GetName() == el.GetName();
            }) != null)
            {
                filterManagerList.Add(el);
                return;
            }
            el.Dispose();
        });
        dict.Clear();
        filterManagerList.ForEach((el) =>
        {
            dict.Add(el.GetName(), el);
        });
        DaltaVo.LogError("Dispose End,DictCount:" + dict.Count + ",List Count:" + list.Count);
    }
}
