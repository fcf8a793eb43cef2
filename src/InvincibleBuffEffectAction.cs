/*
 * Makes an avatar blink while it has an invincibility buff by switching its alpha every ten ticks,
 * and restores full opacity when the effect ends. Update ends the effect on a map change, a
 * missing or inactive avatar view, loss of the buff, or death. Each of these paths unregisters the
 * tick object and resets the alpha.
 */
using JZWLBaseEngine = PrireLin.ZALMERIOBaseEngine;
using UnityEngine;
using PureMVC.Patterns;
using NetProtocol;
using PrireLin;
using PrireLin.Interfaces;

/// <summary>
/// 无敌buff
/// </summary>
public class InvincibleBuffEffectAction : ITickObject
{
    private MapAvatarData EffectAvatar;
    private PlayerBuffInfo BuffInfo;

    private GameObject EffectOBJ;

    /// <summary>
    /// Ticks counted by Update since construction; they drive the blink period.
    /// </summary>
    private int CountIndex;

    private int index = 10;
    private string effectID = string.Empty;

    private long lastMapID;

    public InvincibleBuffEffectAction(MapAvatarData avatar, PlayerBuffInfo buffData = null)
    {
        this.EffectAvatar = avatar;
        this.BuffInfo = buffData;

        this.lastMapID = MapSceneManager.curMapID;
    }

	private void RemoveBuffEffect()
    {
        if (this.EffectAvatar != null)
        {
            if (this.EffectAvatar.PlayerView != null)
            {
                // Full opacity undoes whichever blink alpha was set last.
                this.EffectAvatar.PlayerView.setAlpha(1.0f);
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

        this.CountIndex++;
        // Tick 10 gives 10/10 = 1, which is odd, so alpha 0.9; tick 20 gives 2, so alpha 0.5; tick
        // 30 returns to 0.9. Each state lasts ten ticks, and the first change comes on tick 10.
        if (this.CountIndex % 10 == 0)
        {
            if ((CountIndex / 10) % 2 == 1)
            {
                this.EffectAvatar.PlayerView.setAlpha(0.9f);
            }
            else
            {
                this.EffectAvatar.PlayerView.setAlpha(0.5f);
            }
        }
    }

    private void DestroyEffect()
    {
        JZWLBaseEngine.RemoveTickObject(this);
        this.RemoveBuffEffect();
    }
}
