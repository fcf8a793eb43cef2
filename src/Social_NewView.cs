/*
 * Empty MonoBehaviour with no fields or methods; attaching it adds no behaviour.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using JsonFx.Json;
using Config;
using NetProtocol;

public class Social_NewView : MonoBehaviour
{
}
