/*
 * Spawns the pooled click-ground animation at a clicked map position. The constructor only stores
 * the position and passes 0.1 to the DelayTickOBJ base. DelayUpdate takes itself off the tick list
 * and fetches the pooled sprite. When the animation prefab loads, it points the animator at the
 * prefab's library and the "click_ground" clip, then parents the sprite to the map effect layer.
 */
using UnityEngine;
using PrireLin.Managers;
using PrireLin;
using Config;
using PrireLin.Loader;
using PrireLin.Interfaces;

public class ClickGroundEffectAction: DelayTickOBJ
{
    private Vector3 clickPosition;
    public ClickGroundEffectAction(Vector3 position):base(0.1f)
    {
        clickPosition = position;
    }
    public override void DelayUpdate()
    {
        // Removed from the tick list before any work, so DelayUpdate spawns the sprite only once.
        ZALMERIOBaseEngine.RemoveTickObject(this);
        GameObject go = Pool.Get("click_ground_animation", ResConfig.MAP_SKILL_EFFECT);
        tk2dSpriteAnimator SpriteAnimator = go.GetComponent<tk2dSpriteAnimator>();
        tk2dSprite SpriteAni = go.GetComponent<tk2dSprite>();
        SpriteAni.SortingOrder = -2;
        SpriteAnimator.PlayFromFrame(0);
        GameObject prefab = Pool.GetPrefab("Animation/Effect/click_ground_animation") as GameObject;
        // Without the prefab, the pooled sprite is never parented or positioned.
        if (prefab != null)
        {
            go.name = "click_ground_animation";
            SpriteAnimator.Library = prefab.GetComponent<tk2dSpriteAnimation>();
            SpriteAnimator.DefaultClipId = SpriteAnimator.Library.GetClipIdByName("click_ground");
            NGUITools.AddChild(MapBuffItemManager.instance.GetMapEffectLayer(), go, false);
            go.transform.position = new Vector3(clickPosition.x, clickPosition.y,-0.0001f);
            go.transform.localScale = new Vector3(100f,100f,1f);
        }
    }
}
