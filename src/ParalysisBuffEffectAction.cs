/*
 * Tints an avatar's body black while a paralysis buff lasts and sets it back to white when the
 * effect ends. The tint is applied in the constructor. Update ends the effect on a map change, a
 * missing or inactive avatar view, loss of the buff, or death. DestroyEffect unregisters the tick
 * object before resetting the color.
 */
using JZWLBaseEngine = PrireLin.ZALMERIOBaseEngine;
using UnityEngine;
using PureMVC.Patterns;
using NetProtocol;
using PrireLin;
using PrireLin.Interfaces;

/// <summary>
/// 暗门攻城 麻痹buff
/// </summary>
public class ParalysisBuffEffectAction : ITickObject
{
    private MapAvatarData EffectAvatar;
    private PlayerBuffInfo BuffInfo;

    private GameObject EffectOBJ;

    private int index = 10;
    private string effectID = string.Empty;

    private long lastMapID;

    public ParalysisBuffEffectAction(MapAvatarData avatar, PlayerBuffInfo buffData = null)
    {
        this.EffectAvatar = avatar;
        this.BuffInfo = buffData;
        this.lastMapID = MapSceneManager.curMapID;
        this.CreateEffect();
    }

    private void CreateEffect()
    {
        if (this.EffectAvatar != null)
        {
            // The tint goes on at construction, with no delay.
            this.EffectAvatar.PlayerView.SetBodyColor(Color.black);
        }
    }

	private void RemoveBuffEffect()
    {
        if (this.EffectAvatar != null)
        {
            // White is the reset color; nothing is done when the view is null.
            if (this.EffectAvatar.PlayerView != null)
            {
                this.EffectAvatar.PlayerView.SetBodyColor(Color.white);
            }            
        }
    }

    public void Update()
    {
        if (this.lastMapID != MapSceneManager.curMapID)
        {
            this.DestroyEffect();
            return;
        }

        if (this.EffectAvatar == null)
        {
            this.DestroyEffect();
            return;
        }

        if (this.EffectAvatar.AvatarView == null||!this.EffectAvatar.AvatarView.activeInHierarchy)
        {
            this.DestroyEffect();
            return;
        }

        // Buff expiry is found by polling the avatar's buff list with the buff id on each tick.
        if (!this.EffectAvatar.PlayerVO.buffVO.hasBuff(this.BuffInfo.buffid))
        {
            this.DestroyEffect();
            return;
        }

        if (this.EffectAvatar.PlayerVO.curHP <= 0)
        {
            this.DestroyEffect();
            return;
        }
    }

    private void DestroyEffect()
    {
        JZWLBaseEngine.RemoveTickObject(this);
        this.RemoveBuffEffect();
    }
}
