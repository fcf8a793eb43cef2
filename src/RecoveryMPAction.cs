/*
 * Applies a server value update to one avatar's mana on the next tick. Update deregisters the
 * action and, when the avatar and its PlayerVO exist, copies the response's cur_hp and max_hp into
 * PlayerVO.curMP and maxMP.
 */
using PrireLin;
using PrireLin.Interfaces;
using ZALMERIOUnitys;
using NetProtocol;
using UnityEngine;

public class RecoveryMPAction : ITickObject {
	MapSkillEffect2Resp hpData;
	GameObject EffectOBJ;
	MapAvatarData EffectAvatar;
	/// <summary>
	/// The avatar is resolved once, through MapAvatarManager, at construction; if it is not found
	/// then, Update changes nothing.
	/// </summary>
	public RecoveryMPAction(MapSkillEffect2Resp data) {
		this.hpData = data;
		this.EffectAvatar = ManagerTemplate<MapAvatarManager>.instance.getAvatarData (hpData.obj_id, (PlayerData.PlayerType)hpData.obj_type);
	}
	/// <summary>
	/// Builds a pooled body-buff sprite on the avatar's effect layer and sets the same MP values,
	/// but only when the animation resource loads.
	/// </summary>
	private void CreateEffect() {
		EffectOBJ = Pool.Get(ResConfig.MAP_BODY_BUFF_EFFECT);
		var animation = EffectOBJ.GetComponent<tk2dSpriteAnimator> ();
		string id = "131801_3";
		tk2dSpriteAnimation res = ManagerTemplate<AniResManager>.instance.GetAssetAnimation ("131801_3",AnimationResData.AniType.skill);
        if (res != null)
        {
            EffectOBJ.name = id;
            animation.Library = res;
            GameObject layer = this.EffectAvatar.PlayerView.UEffectLayer;
            EffectAvatar.PlayerVO.curMP = hpData.cur_hp;
            EffectAvatar.PlayerVO.maxMP = hpData.max_hp;
            NGUITools.AddChild(layer, EffectOBJ);
        }
			}

	public void Update() {
		ZALMERIOBaseEngine.RemoveTickObject (this);
		if (EffectAvatar != null && EffectAvatar.PlayerVO != null) {
			EffectAvatar.PlayerVO.curMP = hpData.cur_hp;
			EffectAvatar.PlayerVO.maxMP = hpData.max_hp;
		}
	}
}
