/*
 * Named PureMVC proxy for map navigation; registering it sets nothing up.
 */
using ProtoBuf;
using PureMVC.Patterns;
using NetProtocol;
using UnityEngine;

public class MapNavigateProxy : Proxy
{
    public new static string NAME = "MapNavigateProxy";


    public MapNavigateProxy() : base(NAME) { }

    public override void OnRegister()
    {

    }
}
