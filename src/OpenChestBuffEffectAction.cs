/*
 * Shows the chest-opening marker over an avatar and, for the local player, an opening panel
 * counting toward the chest finish time, then checks each tick whether to remove them. Everything
 * is built in the constructor. Update ends the effect on a map change, a missing or inactive
 * avatar view, loss of the buff, or death. DestroyEffect unregisters the tick object, returns the
 * marker to the pool, and stops and closes the panel.
 */
using JZWLBaseEngine = PrireLin.ZALMERIOBaseEngine;
using UnityEngine;
using PureMVC.Patterns;
using NetProtocol;
using PrireLin;
using PrireLin.Interfaces;

/// <summary>
/// 打开宝箱buff
/// </summary>
public class OpenChestBuffEffectAction : ITickObject
{
    private MapAvatarData EffectAvatar;
    private PlayerBuffInfo BuffInfo;

    private GameObject EffectOBJ;

    private int index = 10;
    private string effectID = string.Empty;

    private long lastMapID;
    private GameObject OpenChestMarkView;
    private GameObject OpenChestView;

    public OpenChestBuffEffectAction(MapAvatarData avatar, PlayerBuffInfo buffData = null)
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
            // The marker is parented to the player view at half size and raised 100 units when a
            // mount is shown or 78 otherwise.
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

            // Only the local player opens the panel; other avatars show only the marker.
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
        this.OpenChestView = UIManager.instance.ShowUIPanel("UI/Prefab/Activity/OpenChestPanel", true);
        // The countdown target is MapChestManager's CurFinishTime, read once when the panel opens.
        this.OpenChestView.GetComponent<OpenChestStateView>().StartCountTime(MapChestManager.instance.CurFinishTime);
    }

    private void RemoveOpenChestView()
    {
        if (this.OpenChestView != null)
        {
            // Stops the countdown before closing the panel; the reference is cleared either way,
            // so a second call closes nothing.
            this.OpenChestView.GetComponent<OpenChestStateView>().StopCountTime();
            UIManager.instance.CloseUIPanel("UI/Prefab/Activity/OpenChestPanel");
            
        }
        this.OpenChestView = null;
        
    }

    private void DestroyEffect()
    {
        // Order: leave the tick list first, then recycle the marker, then close the local player's
        // panel.
        JZWLBaseEngine.RemoveTickObject(this);
        this.RemoveBuffEffect();
        this.RemoveOpenChestView();
    }
}
