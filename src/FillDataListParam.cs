/*
 * Carries the data list and callbacks that PoolViewItem.FillDataList uses to add and fill one
 * child per entry, reposition after each, then report completion.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using System.Collections;

public class FillDataListParam<DataType, ChildObject>
    where ChildObject : Component
{
    public List<DataType> dataList;
    public Action<DataType, ChildObject, object> OnSetInfo;
    public Func<PoolViewItem, int, int, object, IEnumerator> OnReposition;
    public object exParams;
    public Action OnComplete;
}
