/*
 * MonoBehaviour type with no members, used as the type of ShopMediator's _UI field.
 */
using UnityEngine;

using PrireLin.Managers;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using PrireLin.Res.Model;

public class ShopView : MonoBehaviour 
{
}
