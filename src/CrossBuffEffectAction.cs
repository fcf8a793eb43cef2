/*
 * Shows the collecting marker for a cross-server collection buff over an avatar and, for the local
 * player, opens a countdown panel, then checks each tick for the conditions that end it. The
 * constructor builds everything at once through CreateEffect. Update only checks for a map change,
 * a missing or inactive avatar view, loss of the buff, or death. Any of these calls DestroyEffect,
 * which unregisters the tick object, recycles the marker, and stops and closes the panel.
 */
using JZWLBaseEngine = PrireLin.ZALMERIOBaseEngine;
using UnityEngine;
using PureMVC.Patterns;
using NetProtocol;
using PrireLin;
using PrireLin.Interfaces;

/// <summary>
/// 跨服圣战采集buff
/// </summary>
public class CrossBuffEffectAction : ITickObject
{
    private MapAvatarData EffectAvatar;
    private PlayerBuffInfo BuffInfo;

    private GameObject EffectOBJ;

    private int index = 10;
    private string effectID = string.Empty;

    private long lastMapID;
    private GameObject OpenChestMarkView;
    private GameObject OpenChestView;

    public CrossBuffEffectAction(MapAvatarData avatar, PlayerBuffInfo buffData = null)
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
            // The marker is parented to the player view, shrunk to half size, and raised 100 units
            // when a mount is shown or 78 otherwise, so it sits higher in the mounted pose.
            this.OpenChestMarkView = Pool.Get(ResConfig.OPEN_CHEST_MARK, this.EffectAvatar.PlayerView.transform);
            this.OpenChestMarkView.transform.localScale = Vector3.one * 0.5f;
            if (this.EffectAvatar.PlayerView.IsRideShow)
            {
                this.OpenChestMarkView.transform.localPosition += Vector3.up * 100f;
            }
            else
            {
                this.OpenChestMarkView.transform.localPosition += Vector3.up * 78f;
            }

            // Only the local player gets the countdown panel; other avatars show only the marker.
            if (PlayerManager.instance.isMe(this.EffectAvatar.PlayerVO))            
            {
                this.ShowOpenChestView();
            }           
        }
    }

	private void RemoveBuffEffect()
    {
        if (this.EffectAvatar != null)
        {
            if (this.OpenChestMarkView != null)
            {
                Pool.Recycle(OpenChestMarkView);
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
    }

    private void ShowOpenChestView()
    {
        this.OpenChestView = UIManager.instance.ShowUIPanel("UI/Prefab/Dungeons/CrossChestPanel", true);
        // The countdown length is read from the latest collect response held by
        // CrossServiceBattleManager.
        this.OpenChestView.GetComponent<CrossStateView>().StartCountTime(CrossServiceBattleManager.instance.nMapCollectResp.time);
    }

    private void RemoveOpenChestView()
    {
        if (this.OpenChestView != null)
        {
            // Stops the countdown before closing the panel; the reference is cleared whether or
            // not a panel was open, so repeating the call does nothing further.
            this.OpenChestView.GetComponent<CrossStateView>().StopCountTime();
            UIManager.instance.CloseUIPanel("UI/Prefab/Dungeons/CrossChestPanel");
            
        }
        this.OpenChestView = null;
        
    }

    private void DestroyEffect()
    {
        // Order: leave the tick list first, then return the marker to the pool, then close the
        // local player's panel.
        JZWLBaseEngine.RemoveTickObject(this);
        this.RemoveBuffEffect();
        this.RemoveOpenChestView();
    }
}
