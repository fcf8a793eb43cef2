/*
 * Sends the rare-weapon protocol requests through ProtocolManager, one method per protocol id. The
 * two info requests (GOD_WEAPON and GOD_WEAPON_PRACTICE_INFO) send no body, and the others pass
 * the given request object unchanged. Replies are not handled here; the mediator listens for the
 * two info replies.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using PureMVC.Core;
using NetProtocol;
using Config;
using PrireLin.Managers;

public class RareWeaponProxy : Proxy
{
    public static string NAME = "RareWeaponProxy";

    public RareWeaponProxy() : base(NAME) { }

    /// <summary>
    /// The proxy holds no state, so both registration hooks are empty.
    /// </summary>
    public override void OnRegister() { }
    public override void OnRemove() { }

    public void RareWeaponInfoReQ()
    {
        ProtocolManager.instance.SendMessage((ushort)Protocol.GOD_WEAPON, null);//信息
    }

    public void RareWeaponPracticeReQ(GodWeaponUpReq req)
    {
        ProtocolManager.instance.SendMessage((ushort)Protocol.GOD_WEAPON_PRACTICE_UP, req);
    }

    public void RareWeaponActiveReQ(GodWeaponActReq req)
    {
        ProtocolManager.instance.SendMessage((ushort)Protocol.GOD_WEAPON_ACTIVE, req);
    }

    public void RareWeaponRefreshInfoReQ()
    {
        ProtocolManager.instance.SendMessage((ushort)Protocol.GOD_WEAPON_PRACTICE_INFO, null);        
    }

    public void RareWeaponRefreshReQ(GodWeaponPracReq req)
    {
        ProtocolManager.instance.SendMessage((ushort)Protocol.GOD_WEAPON_PRACTICE_REF_ATTR, req);   
    }

    public void RareWeaponKeepReQ(GodWeaponSaveReq req)
    {
        ProtocolManager.instance.SendMessage((ushort)Protocol.GOD_WEAPON_PRACTICE_SAVE_ATTR, req);
    }
}
