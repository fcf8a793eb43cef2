/*
 * Plays an avatar's death once a delay runs out. After DelayTickOBJ counts the delay down,
 * DelayUpdate unregisters this object. It may then knock a monster back along the given direction,
 * switches the view to its dead state and optionally plays sounds. It then clears fight state, and
 * whether the avatar is the local hero decides which state is cleared.
 */
using UnityEngine;
using PrireLin.Interfaces;
using SimpleAI.Navigation;

public class AvatarDeadAction : DelayTickOBJ
{
    private int index = 40;
    MapAvatarData MapAvatar;

    bool IsPlaySound;

    Vector2 flyDirection;

    bool IsPlayATKSound;

    public AvatarDeadAction(int delayTime, MapAvatarData data, bool PlaySound, Vector2 direction,bool needPlayATKSound)
        : base(delayTime)
    {
        MapAvatar = data;
        IsPlaySound = PlaySound;
        IsPlayATKSound = needPlayATKSound;
        flyDirection = direction;
    }

    public override void DelayUpdate()
    {
        // Removing itself first makes the death run once, since DelayTickOBJ would otherwise call
        // DelayUpdate on every later tick.
        PrireLin.ZALMERIOBaseEngine.RemoveTickObject(this);
        if (MapAvatar != null && MapAvatar.AvatarView != null)
        {
            if (MapAvatar.PlayerVO.type == PlayerData.PlayerType.Monster && flyDirection != Vector2.zero)
            {
                // The knockback target is the current position plus 0.2 of the direction; for a
                // direction of (1, 0), the avatar moves 0.2 units along x.
                Vector3 newPos = MapAvatar.AvatarView.transform.position + new Vector3(flyDirection.x, flyDirection.y, 0) * 0.2f;
                // Integer Random.Range(0, 100) yields 0-99, so only 81-99 pass, about a 19%
                // chance, and only when the destination node is not blocked.
                if (UnityEngine.Random.Range(0, 100) > 80 && !((IPlanningWorld)MapSceneManager.PathGrid).IsNodeBlocked(MapSceneManager.PathGrid.GetPathNodeIndex(newPos)))
                {
                    if (IsPlayATKSound)
                    {
                        PlayATKSound();
                    }
                    MapAvatar.AvatarView.MoveTo(newPos, 0.3f, 0);
                }
            }
            MapAvatar.PlayerView.PlayerDead();
            if (IsPlaySound)
            {
                PlayDeadSound();
            }
            // Another avatar's view goes to FightManager.cleanCurTarget; the hero's own death
            // instead ends the auto-attack state.
            if (!ManagerTemplate<PlayerManager>.instance.isMe(MapAvatar.PlayerVO))
            {
                ManagerTemplate<FightManager>.instance.cleanCurTarget(MapAvatar.AvatarView);
            }
            else
            {
                FightManager.CleanAutoATKState();
            }
        }
        else
        {
            DaltaVo.LogError("AvatarDeadAction skip!!!!!!!!!!!!!!!!!!!!!!!!");
        }
    }

    private void PlayATKSound()
    {
        // The attack sound name comes from the local hero's sex, not the dying avatar's.
        string musicName = PlayerManager.heroVO.sex + "_att";
        MusicManager.instance.PlayMusic(musicName, 3f);
    }

    private void PlayDeadSound()
    {
        // Only player avatars get a sound; "_die" is appended only at zero or negative HP,
        // otherwise the bare sex value is played.
        if (MapAvatar.PlayerVO.type == PlayerData.PlayerType.Player)
        {
            string musicName = MapAvatar.PlayerVO.sex.ToString();
            if (MapAvatar.PlayerVO.curHP <= 0)
            {
                musicName += "_die";
            }
            MusicManager.instance.PlayMusic(musicName, 3f);
        }
    }
}
