/*
 * Attaches a pooled sprite animation for one buff to an avatar's effect layer and keeps it in step
 * with that avatar on each tick. The resource id comes from the buff config at construction.
 * Creation waits for a countdown held in index: ten ticks for the avatar constructor, none for the
 * PlayerVO one. After that, each Update tears the effect down as soon as the map changes, the
 * avatar or its view goes away, the buff is gone or HP reaches zero; teardown unregisters from the
 * engine tick list and recycles the object. Otherwise Update only hides the effect while the
 * avatar rides.
 */
using JZWLBaseEngine = PrireLin.ZALMERIOBaseEngine;
using UnityEngine;
using PureMVC.Patterns;
using NetProtocol;
using PrireLin;
using PrireLin.Interfaces;

public class BuffEffectAtion : ITickObject
{
    private MapAvatarData EffectAvatar;
    private PlayerBuffInfo BuffInfo;

    private GameObject EffectOBJ;

    /// <summary>
    /// Ticks left before CreateEffect runs: 0 means create on the next Update, and -1 means the
    /// effect was already created.
    /// </summary>
    private int index = 10;
    private string effectID = string.Empty;

    /// <summary>
    /// Map id at construction; once the current map id differs, the effect ends.
    /// </summary>
    private long lastMapID;
    public BuffEffectAtion (MapAvatarData avatar,PlayerBuffInfo buffData)
    {
        this.EffectAvatar = avatar;
        this.BuffInfo = buffData;
        this.effectID = PlayerManager.instance.GetBuffCfg(BuffInfo.buffcid).resId;
        this.lastMapID = MapSceneManager.curMapID;

        if (this.EffectAvatar != null)
        {
            this.EffectAvatar.PlayerView.UpdatePlayerName();
        }
    }

    public BuffEffectAtion(PlayerVO playervo, PlayerBuffInfo buffData)
    {
        this.effectID = PlayerManager.instance.GetBuffCfg(buffData.buffcid).resId;
        index = 0;

        this.EffectAvatar = MapSceneManager.instance.getAvatarData(playervo.playerID, playervo.type);
        this.BuffInfo = buffData;
        this.lastMapID = MapSceneManager.curMapID;
    }

    /// <summary>
    /// 播放effect
    /// </summary>
    private void CreateEffect()
    {
        this.EffectOBJ = Pool.Get(effectID, ResConfig.MAP_BODY_BUFF_EFFECT);
        var playAni = EffectOBJ.GetComponent<tk2dSpriteAnimator>();
        var lib = Pool.GetPrefab("Animation/Effect/" + effectID + "_animation") as GameObject;
        
        // The effect is attached only when the animation library prefab and the avatar's views all
        // exist; otherwise DestroyEffect unregisters this object and recycles the pooled one.
        if (lib != null && EffectAvatar != null && EffectAvatar.AvatarView != null && EffectAvatar.PlayerView != null)
        {
            this.EffectOBJ.name = effectID;

            playAni.Library = lib.GetComponent<tk2dSpriteAnimation>();
            GameObject Layer = EffectAvatar.PlayerView.UEffectLayer;

            // Destroys any earlier copy of the same effect under the layer so the buff does not
            // show twice; it runs before AddChild, so the new object is not among the children
            // searched.
            RemoveBuffEffect(Layer, effectID);

            NGUITools.AddChild(Layer, EffectOBJ, false);
        }
        else
        {
            this.DestroyEffect();
        }
    }

    private void RemoveBuffEffect(GameObject effectLayer, string ResID)
    {
        tk2dSpriteAnimator[] spriteAnimators = effectLayer.GetComponentsInChildren<tk2dSpriteAnimator>();
        // Walks the found animators backwards and matches them by GameObject name, which
        // CreateEffect sets to the effect id.
        for (int i = spriteAnimators.Length - 1; i >= 0; i--)
        {
            GameObject effect = spriteAnimators[i].gameObject;
            if (effect.name == ResID)
            {
                GameObject.Destroy(effect);
            }
        }
    }

    public void Update()
    {
        // An effect id of "0" makes the object unregister at once without creating anything.
        if (this.effectID == "0")
        {
            this.DestroyEffect();
            return;
        }
        // Trace with index 10: Updates 1 to 10 count it down to 0, Update 11 sets it to -1 and
        // creates the effect, and later Updates skip both branches.
        if (index > 0)
        {
            index--;
            return;
        }

        if (index==0)
        {
            index = -1;
            this.CreateEffect();
        }

        if (this.EffectOBJ == null)
        {
            this.DestroyEffect();
            return;
        }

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

        // While the avatar rides, the effect is hidden rather than recycled, and it is shown again
        // once the avatar is no longer riding.
        if (this.EffectAvatar.PlayerView.isRiding() && this.EffectOBJ.activeInHierarchy)
        {
            this.EffectOBJ.SetActive(false);
        }
        else if (!this.EffectAvatar.PlayerView.isRiding() && this.EffectOBJ != null && !this.EffectOBJ.activeInHierarchy)
        {
            this.EffectOBJ.SetActive(true);
        }
    }

    private void DestroyEffect()
    {
        // Leaving the tick list is what ends this object; the pooled object is handed back only if
        // one was obtained.
        JZWLBaseEngine.RemoveTickObject(this);
        if (this.EffectOBJ != null)
        {
            Pool.Recycle(this.EffectOBJ);
        }
        
    }
}
