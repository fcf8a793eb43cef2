/*
 * Tints an avatar's body for as long as a buff lasts. The constructor records the current map and
 * applies the colour at once. Each Update reapplies it, and ends the effect on a map change, a
 * missing or inactive avatar view, loss of the buff, or HP at zero or below. Teardown unregisters
 * the tick object and resets the body colour to white.
 */
using UnityEngine;
using NetProtocol;
using PrireLin.Interfaces;

public class ChangeColorBuffEffectAction : ITickObject
{
    MapAvatarData EffectAvatar;
    PlayerBuffInfo BuffInfo;
    string effectID = string.Empty;
    GameObject EffectOBJ;
    /// <summary>
    /// Map ID captured at construction; any later change of MapSceneManager.curMapID ends the
    /// effect.
    /// </summary>
    long lastMapID;
    Color changeToColor;
    int index = 10; 
    public ChangeColorBuffEffectAction(MapAvatarData avatar, PlayerBuffInfo buffData,Color toColor)
    {
        EffectAvatar = avatar;
        BuffInfo = buffData;
        changeToColor = toColor;
        this.lastMapID = MapSceneManager.curMapID;
        CreateEffect();
    }


    private void CreateEffect()
    {
        if (EffectAvatar != null)
        {
            // Comparing with curColor first means reapplying on each tick calls SetBodyColor only
            // when the tint is not already in place.
            if (changeToColor != EffectAvatar.PlayerView.curColor)
            {
                EffectAvatar.PlayerView.SetBodyColor(changeToColor);
            }
        }
    }
    private void RemoveBuffEffect()
    {
        if (EffectAvatar != null && EffectAvatar.PlayerView != null)
        {
            EffectAvatar.PlayerView.SetBodyColor(Color.white);
        }
    }

    public void Update()
    {
        if (lastMapID != MapSceneManager.curMapID)
        {
            DestroyEffect();
            return;
        }
        
        if (EffectAvatar == null)
        {
            DestroyEffect();
            return;
        }
        if (EffectAvatar.AvatarView == null || !EffectAvatar.AvatarView.activeInHierarchy)
        {
            DestroyEffect();
            return;
        }
        
        if (!EffectAvatar.PlayerVO.buffVO.hasBuff(BuffInfo.buffid))
        {
            DestroyEffect();
            return;
        }
        // Reapplied on each tick, so the tint is restored whenever curColor differs from the buff
        // colour.
        CreateEffect();
        if (EffectAvatar.PlayerVO.curHP <= 0)
        {
            DestroyEffect();
            return;
        }
    }

    

    private void DestroyEffect()
    {
        // The body is set back to white whatever colour it had before the buff.
        PrireLin.ZALMERIOBaseEngine.RemoveTickObject(this);
        RemoveBuffEffect();
    }
}
