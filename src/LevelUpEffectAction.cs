/*
 * Plays a level-up animation on a player's effect layer and, for the local player only, adds a
 * sound and a delayed popup panel. Update works as a small state machine. The first tick creates
 * the pooled animation, and each later tick counts up. At count 24 the local player's panel opens,
 * and past 50 the action unregisters and recycles the animation. It stops early whenever the view
 * is null or inactive.
 */
using UnityEngine;
using PrireLin.Managers;
using PrireLin;
using Config;
using PrireLin.Loader;
using PrireLin.Interfaces;

public class LevelUpEffectAction : ITickObject
{
    private long playerID;
    private bool HasCreatedEffect;
    /// <summary>
    /// Counts ticks after the one that created the effect, so the thresholds below are in ticks,
    /// not seconds.
    /// </summary>
    private int delayCount;
    private GameObject LevelPopEffect;
    private PlayerView playerView;
    public LevelUpEffectAction(PlayerView view,long id)
    {
        playerView = view;
        playerID = id;
    }

    public void Update()
    {
        if (playerView == null || !playerView.gameObject.activeInHierarchy)
        {
            Destroy();
            return;
        }
        if (!HasCreatedEffect)
        {
            HasCreatedEffect = true;
            string uniqueName = "shenji_animation";
            GameObject go = Pool.Get(uniqueName, ResConfig.MAP_SKILL_EFFECT);
            LevelPopEffect = go;
            tk2dSpriteAnimator SpriteAnimator = go.GetComponent<tk2dSpriteAnimator>();
            GameObject prefab = Pool.GetPrefab("Animation/UIEffect/sheng_ji_animation") as GameObject;
            if (prefab != null)
            {
                go.name = uniqueName;
                SpriteAnimator.Library = prefab.GetComponent<tk2dSpriteAnimation>();
                NGUITools.AddChild(playerView.UEffectLayer, go, false);
                playerView.UpdateBlood();
                go.transform.localPosition += Vector3.up;
            }
            // Only the local player hears the sound and gets the delayed panel; for anyone else
            // the action just lets the animation play until it ends.
            if (playerID == PlayerManager.me.id)
            {
                MusicManager.instance.PlayMusic("mic_shengji", 5f, -1f);
            }
        }
        else
        {
            delayCount++;
            // The panel opens on the 24th counted tick and Destroy runs on the 51st.
            if (delayCount == 24 && playerID == PlayerManager.me.id)
            {
                UIManager.instance.ShowUIPanel(ResConfig.LEVEL_UP_POP_EFFECT, false, string.Empty, 0, null, 40);
            }
            else if (delayCount > 50)
            {
                Destroy();
            }
        }
    }

    private void Destroy()
    {
        ZALMERIOBaseEngine.RemoveTickObject(this);
        if (LevelPopEffect != null)
        {
            // Returned to the pool rather than destroyed; the null check covers Destroy running
            // before the effect was created.
            Pool.Recycle(LevelPopEffect, false);
        }
        LevelPopEffect = null;
    }
}
