/*
 * Attaches a one-shot body animation, level-up or revive, to the given effect layer. Update
 * unregisters itself and takes a pooled object named from the enum's number; for example, Revive
 * gives "21_animation". When the revive_animation prefab loads, it uses that prefab's library with
 * the clip named after the enum, "LevelUp" or "Revive".
 */
using UnityEngine;
using PrireLin.Managers;
using PrireLin;
using Config;
using PrireLin.Loader;
using PrireLin.Interfaces;

public class PlayerBodyUEffectAction : ITickObject
{
    public enum EffectType
    { 
        LevelUp = 20,
        Revive = 21,
    }
    private GameObject effectLayer;
    private EffectType effectType;
    public PlayerBodyUEffectAction(GameObject layer, EffectType type = EffectType.LevelUp)
    {
        effectType = type;
        effectLayer = layer;
    }

    public void Update()
    {
        ZALMERIOBaseEngine.RemoveTickObject(this);
        string uniqueName = (int)effectType + "_animation";
        GameObject go = Pool.Get(uniqueName, ResConfig.MAP_SKILL_EFFECT);
        tk2dSpriteAnimator SpriteAnimator = go.GetComponent<tk2dSpriteAnimator>();

        GameObject prefab = Pool.GetPrefab("Animation/Effect/revive_animation") as GameObject;
        if (prefab != null)
        {
            go.name = uniqueName;
            SpriteAnimator.Library = prefab.GetComponent<tk2dSpriteAnimation>();
            SpriteAnimator.DefaultClipId = SpriteAnimator.GetClipIdByName(effectType.ToString());
            NGUITools.AddChild(effectLayer, go, false);
        }

    }

   
}
