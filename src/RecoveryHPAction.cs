/*
 * Shows a heal on one avatar from a server treat entry. The next tick deregisters the action. If
 * the avatar and its view exist, it applies the new HP, refreshes the health bar, attaches a
 * pooled heal sprite and queues a green number popup with the healed amount.
 */
using PrireLin;
using PrireLin.Interfaces;
using ZALMERIOUnitys;
using NetProtocol;
using UnityEngine;

public class RecoveryHPAction : ITickObject
{
    TreatList12411 hpData;
    GameObject EffectOBJ;
    MapAvatarData EffectAvatar;
    public RecoveryHPAction(TreatList12411 data)
    {
        this.hpData = data;
        this.EffectAvatar = ManagerTemplate<MapSceneManager>.instance.getAvatarData(hpData.obj_id, (PlayerData.PlayerType)(int)hpData.obj_type);
    }
    private void CreateEffect()
    {
        EffectOBJ = Pool.Get(ResConfig.MAP_SKILL_EFFECT);
        var animation = EffectOBJ.GetComponent<tk2dSpriteAnimator>();
        string id = "131801_3";
        tk2dSpriteAnimation res = ManagerTemplate<AniResManager>.instance.GetAssetAnimation("131801_3", AnimationResData.AniType.skill);
        // The HP values, the health bar and the popup all sit inside this check, so if the
        // animation resource is not found, the avatar's HP is not updated either.
        if (res != null)
        {
            EffectOBJ.name = id;
            animation.Library = res;
            GameObject layer = this.EffectAvatar.PlayerView.UEffectLayer;
            EffectAvatar.PlayerVO.curHP = hpData.cur_hp;
            EffectAvatar.PlayerVO.maxHP = hpData.max_hp;
            EffectAvatar.PlayerView.UpdateBlood();
            NGUITools.AddChild(layer, EffectOBJ, false);
            ZALMERIOBaseEngine.AddTickObject(new NumberPopupEffectAction(EffectAvatar, hpData.treat_value, NumberEffectView.ColorType.green));
        }
    }

    public void Update()
    {
        ZALMERIOBaseEngine.RemoveTickObject(this);
        if (EffectAvatar != null && EffectAvatar.AvatarView != null)
        {
            CreateEffect();
        }
    }
}
