/*
 * MonoBehaviour whose only member is an item-slot list, created empty.
 */
using UnityEngine;
using System.Collections.Generic;
using PrireLin.Managers;
using Config;

public class ExcitingInfoView : MonoBehaviour
{
    List<CommonItemSlot> mlis = new List<CommonItemSlot>();
}
