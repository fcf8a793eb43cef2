/*
 * Applies one server hurt record to the scene after a delay handled by DelayTickOBJ. It refreshes
 * the target's health bar, plays attack sounds, starts death handling, and shows floating damage
 * numbers and the hurt animation. Target and attacker avatars and the server time are captured at
 * construction, and DelayUpdate unregisters before doing anything else, so each record is shown
 * once. Floating numbers appear only when the local player is the attacker or the one hurt, and a
 * static counter caps how many are spawned across all instances. CanEffectAction reports whether
 * this pending record is stale or belongs to a given attacker and skill.
 */
using JZWLBaseEngine = PrireLin.ZALMERIOBaseEngine;
using UnityEngine;
using NetProtocol;
using PrireLin;

public class PlayerHurtAction : DelayTickOBJ
{
    private GameObject targetPlayer;
    private HurtList12403 effectData;

    private long targetId;
    private MapAvatarData targetAvatarData;
    private MapAvatarData attackerAvatarData;

    private long _createTime;
    /// <summary>
    /// Shared by every instance; EffectHurt stops spawning numbers once it exceeds 30.
    /// </summary>
    public static int curHurtCount;
    public PlayerHurtAction(HurtList12403 data, float delayCount)
        : base(delayCount)
    {
        this.targetId = data.hurted_id;
        this.effectData = data;
        this.targetAvatarData = MapSceneManager.instance.getAvatarData(data.hurted_id, (PlayerData.PlayerType)data.type);
        // The attacker type is cast through int before the enum; either lookup may return null
        // when the avatar is not on the map, which DelayUpdate checks.
        this.attackerAvatarData = MapSceneManager.instance.getAvatarData(data.attack_id, (PlayerData.PlayerType)(int)data.attack_type);

        // Creation time used by the staleness test in CanEffectAction.
        this._createTime = TimeManager.instance.CurServerTime();
    }

    public override void DelayUpdate()
    {
        JZWLBaseEngine.RemoveTickObject(this);
        if (this.targetAvatarData != null && this.targetAvatarData.AvatarView != null)
        {
            this.targetPlayer = this.targetAvatarData.AvatarView;

            this.targetAvatarData.PlayerView.UpdateBlood();


            // True when the local attacker's sound was played; the dead action is then told not to
            // play its own sound.
            bool isme = this.playSound(this.targetAvatarData.PlayerVO);
            Vector2 dir = Vector2.zero;
            if (this.attackerAvatarData != null && this.attackerAvatarData.AvatarView != null)
            {
                // Unit grid direction from attacker to target, or zero when the attacker has no
                // view; it is passed to the dead action and to EffectHurt.
                dir = (this.targetAvatarData.PlayerVO.curGridPos - this.attackerAvatarData.PlayerVO.curGridPos).normalized;
            }
			
            /// 播放死亡动作
            if (this.targetAvatarData.PlayerVO.isDead())
            {
                ///特殊判定,采集宝箱死亡,播放宝箱掉落魂魄动画
                if (this.effectData.attack_id == PlayerManager.me.id && MapChestManager.instance.IsInChestActivity())
                {
                    JZWLBaseEngine.AddTickObject(new ChestFlySoulAction(this.targetAvatarData.AvatarView.transform.position));
                }

                // The third argument is true when the local player is the killer or the victim.
                JZWLBaseEngine.AddTickObject(new AvatarDeadAction(DeadAnimation.NORMAL_DEAD, this.targetAvatarData, this.effectData.attack_id == PlayerManager.me.id || PlayerManager.me.id == this.targetId, dir, CanPlaySound() && !isme));
            }

            if (this.effectData.attack_id == PlayerManager.me.id || PlayerManager.me.id == this.effectData.hurted_id)
            {
                if (this.attackerAvatarData != null && this.attackerAvatarData.AvatarView != null)
                {
                    this.EffectHurt(dir);
                }
            }

            // When the local player is hurt by an attacker of type 1, that attacker's fight mark
            // is shown.
            if (PlayerManager.instance.isMe(this.effectData.hurted_id, (PlayerData.PlayerType)this.effectData.type) && this.attackerAvatarData != null && this.attackerAvatarData.AvatarView != null)
            {
                if (this.effectData.attack_type == 1)
                {
                    this.attackerAvatarData.PlayerView.ShowFightMark(true);
                }
            }

            if (this.targetAvatarData.PlayerView.CanAniHurt())
            {
                // The hurt animation runs last and only when the target view allows it.
                this.targetAvatarData.PlayerView.AniControl.changeActionStatus(PlayerAniConifg.actionStatus.HURT);
            }
        }
    }

    private bool CanPlaySound()
    {
        return PlayerManager.instance.isMe(this.effectData.attack_id, (PlayerData.PlayerType)this.effectData.attack_type) && !(this.effectData.skill_id == 120901);
    }

    private bool playSound(PlayerVO vo)
    {
        // Plays the "<sex>_att" sound only for the local player's hits with hurted_type 2 outside
        // skill 120901, and reports whether it was played.
        if (PlayerManager.instance.isMe(this.effectData.attack_id, (PlayerData.PlayerType)this.effectData.attack_type)&&effectData.hurted_type==2&& this.effectData.skill_id != 120901)
        {
            string musicID = PlayerManager.heroVO.sex + "_att";
            MusicManager.instance.PlayMusic(musicID, 3, -1);
            return true;
        }
        return false;
    }
    private void playSound(int sex)
    {
        string musicID = PlayerManager.heroVO.sex + "_hurted";
        MusicManager.instance.PlayMusic(musicID, 3, -1);
    }

    private void EffectHurt(Vector2 deltVec)
    {
        // Checked before incrementing, so the counter can reach 31 before the cap holds.
        if (PlayerHurtAction.curHurtCount > 30)
        {
            return;
        }
        PlayerHurtAction.curHurtCount++;

        GameObject effectPrefab = Pool.Get(ResConfig.PLAYER_HURT_ANI);
        NumberEffectView hurtEffect = effectPrefab.GetComponent<NumberEffectView>();

        hurtEffect.Reset();

        GameObject parent = this.targetAvatarData.PlayerView.gameObject;
        NGUITools.AddChild(parent, effectPrefab, false);
        hurtEffect.gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 1);

        NumberEffectView.ColorType colorType = NumberEffectView.ColorType.red;
        hurtEffect.SetEffectType(NumberEffectView.EffectType.normalHurt);
        // hurted_type 2 uses the baoji_ style with the number, playing a hurt sound when the local
        // player is hit and a hard-hurt effect otherwise; types 3 and 4 only set a style and show
        // no number; other types show a smaller red minus number shifted 60 units left.
        if (effectData.hurted_type == 2)
        {
            hurtEffect.SetType("10", "baoji_");
            hurtEffect.SetNumber(this.effectData.hurt_value.ToString(), colorType);
            
            if (PlayerManager.instance.isMe(this.effectData.hurted_id, (PlayerData.PlayerType)this.effectData.type))
            {
                playSound(PlayerManager.me.sex);
            }
            else
            {
                hurtEffect.SetEffectType(NumberEffectView.EffectType.hardHurt);
            }
        }
        else if (effectData.hurted_type == 3)
        {
            hurtEffect.SetType("12", "baoji_");
        }
        else if (effectData.hurted_type == 4)
        {
            hurtEffect.SetType("11", "baoji_");
        }
        else
        {
            hurtEffect.gameObject.transform.localScale = Vector3.one * 0.3f;
            hurtEffect.ShowAdd("-");
            hurtEffect.SetNumber(this.effectData.hurt_value.ToString(), colorType);
            hurtEffect.Container.transform.localPosition += Vector3.left * 60;
        }

        // Hits on the local player are restyled after the branches above: smaller scale and their
        // own tween, and for types up to 2 the number in baoji_ style, with a minus sign below 2;
        // MyHurt replaces the effect type set earlier.
        if (PlayerManager.instance.isMe(this.effectData.hurted_id, (PlayerData.PlayerType)this.effectData.type))
        {
            hurtEffect.SetMyTweenPos();
            hurtEffect.gameObject.transform.localScale = Vector3.one * 0.3f;
            if (effectData.hurted_type <= 2)
            {
                if (effectData.hurted_type < 2)
                {
                    hurtEffect.ShowAdd("-");
                }
                hurtEffect.SetNumber(this.effectData.hurt_value.ToString(), colorType, "baoji_");
            }
            hurtEffect.SetEffectType(NumberEffectView.EffectType.MyHurt);
        }
    }

    public bool CanEffectAction(long effectPlayerID, byte effectPlayerType, long skillID)
    {
        long realTime = TimeManager.instance.CurServerTime();
        // True once more than 3000 server-time units have passed since construction, or when the
        // attacker id, attacker type and skill all match this record.
        return realTime - this._createTime > 3000 || (effectPlayerID == this.effectData.attack_id && this.effectData.attack_type == effectPlayerType && skillID == this.effectData.skill_id);
    }
}
