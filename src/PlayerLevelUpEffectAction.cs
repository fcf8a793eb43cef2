/*
 * Adds the shenji level-up animation to a given effect layer once, on the first tick. Update
 * unregisters itself, takes the pooled object, uses the prefab's animation library and raises the
 * sprite 300 units above its local origin.
 */
using UnityEngine;
using PrireLin.Managers;
using PrireLin;
using Config;
using PrireLin.Loader;
using PrireLin.Interfaces;

public class PlayerLevelUpEffectAction : ITickObject
{
    private GameObject effectLayer;
    public PlayerLevelUpEffectAction(GameObject layer)
    {
        effectLayer = layer;
    }

    public void Update()
    {
        ZALMERIOBaseEngine.RemoveTickObject(this);
        string uniqueName = "shenji_animation";
        GameObject go = Pool.Get(uniqueName, ResConfig.MAP_SKILL_EFFECT);
        tk2dSpriteAnimator SpriteAnimator = go.GetComponent<tk2dSpriteAnimator>();

        GameObject prefab = Pool.GetPrefab("Animation/Effect/shenji_animation") as GameObject;
        // If the prefab is missing, the pooled object is left as Pool.Get returned it.
        if (prefab != null)
        {
            go.name = uniqueName;
            SpriteAnimator.Library = prefab.GetComponent<tk2dSpriteAnimation>();
            NGUITools.AddChild(effectLayer, go, false);
            go.transform.localPosition += Vector3.up * 300f;
        }

    }

   
}
