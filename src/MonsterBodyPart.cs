/*
 * Sets up a monster's body view. It first loads a fixed animation from the hero shadow path, then,
 * only for PlayerVOs of Monster type, loads the monster's own animation and sets a scale by
 * monster type. Types 2 and 3 also start an extra effect animator under the parent transform,
 * which ResetPart sends back to the pool.
 */
using UnityEngine;
using static AnimationResData;

public class MonsterBodyPart : BasePart
{
    Config.MonData monsterData = null;
    tk2dSpriteAnimator BossEffect = null;
    public override void InitPart(PlayerVO data)
    {
        vo = data;
        // Loaded before the type check, so a non-monster VO keeps only this animation and its
        // scale stays unchanged.
        partAniFollow.UpdatePartView("s_30002",
                      ResConfig.HERO_SHADOW_ANI_PATH + "s_30002/", // head.atlas head.json
                      AnimationResData.AniType.monster);
        if (vo.type == PlayerData.PlayerType.Monster)
        {
            // The monster's resourcesId, turned into a string, is the animation id under the
            // monster animation path.
            monsterData = MonsterManager.instance.getMonsterData(vo.ResConfigID);

            string aniResID = monsterData.resourcesId.ToString();

            partAniFollow.UpdatePartView(aniResID,
                                    ResConfig.MONSTER_ANI_PATH, // head.atlas head.json
                                    AnimationResData.AniType.monster);

            // Type 3 gets scale 80 and type 2 gets 60, each with its own effect clip; any other
            // type gets 60 and no effect.
            if(monsterData.type == 3)
            {
                gameObject.transform.localScale = new Vector3(80, 80, 1);
                initBossEffect("boss_guan_huan_huang");
            }
            else if (monsterData.type == 2)
            {
                gameObject.transform.localScale = new Vector3(60, 60, 1);
                initBossEffect("boss_guan_huan_zi");
            }
            else
            {
                gameObject.transform.localScale = new Vector3(60, 60, 1);
            }
        }
    }
    void initBossEffect(string name)
    {
        // The effect animator is created once under the parent and reused, so a later call only
        // switches the clip.
        if(BossEffect == null)
        {
            BossEffect = PlayerViewFactory.CreateBossEffect(gameObject.transform.parent);
        }
        // Makes the named clip the default and restarts it from frame 0.
        BossEffect.DefaultClipId = BossEffect.GetClipIdByName(name);
        BossEffect.Play(name);
        BossEffect.PlayFromFrame(0);
    }
    public override void ResetPart()
    {
        base.ResetPart();
        if (BossEffect != null)
        {
            // Clearing the field after recycling makes the next initBossEffect create a fresh
            // effect.
            Pool.Recycle(BossEffect.gameObject, false);
        }
        BossEffect = null;
    }
}
