/*
 * Shows a floating number above a map avatar once, on the first tick. Update unregisters itself
 * and takes the pooled hurt-number prefab. It fills the prefab with a sign and the value in the
 * chosen color, parents it to the avatar's view and sets the tween target. It then switches to the
 * "my hurt" style when the avatar is the local player.
 */
using UnityEngine;
using PrireLin.Managers;
using PrireLin;
using Config;
using PrireLin.Loader;
using PrireLin.Interfaces;

public class NumberPopupEffectAction : ITickObject
{
    private MapAvatarData EffectAvatar;
    private int EffectValue;
    private NumberEffectView.ColorType EffectColor;
    public NumberPopupEffectAction(MapAvatarData player, int effectValue, NumberEffectView.ColorType colorType = NumberEffectView.ColorType.green)
    {
        EffectAvatar = player;
        EffectValue = effectValue;
        EffectColor = colorType;
    }

    public void Update()
    {
        ZALMERIOBaseEngine.RemoveTickObject(this);
        // Counted as PlayerHurtAction counts its numbers; the view's onTweenFinished takes it off.
        PlayerHurtAction.curHurtCount++;
        GameObject go = Pool.Get(ResConfig.PLAYER_HURT_ANI);
        GameObject parent = EffectAvatar.PlayerView.gameObject;
        NumberEffectView view = go.GetComponent<NumberEffectView>();
        view.Reset();
        view.SetEffectType(NumberEffectView.EffectType.normalHurt);
        // Green shows "+" and every other color shows "-"; for example, value 30 in red reads as
        // "-" and "30".
        view.ShowAdd(EffectColor == NumberEffectView.ColorType.green ? "+" : "-", string.Empty);
        view.SetNumber(EffectValue.ToString(), EffectColor, string.Empty);
        NGUITools.AddChild(parent, go, false);
        TweenPosition pos = view.GetComponent<TweenPosition>();
        if (EffectAvatar != null && EffectAvatar.PlayerVO.playerID == PlayerManager.me.id)
        {
            // Both branches shift the container 60 units left; only the tween target differs, (45,
            // 50) for the local player's id and (0, 75) otherwise.
            view.Container.transform.localPosition += Vector3.left * 60;
            pos.to = new Vector3(45, 50, 0);
        }
        else
        {
            view.Container.transform.localPosition += Vector3.left * 60;
            pos.to = new Vector3(0, 75, 0);
        }
        view.gameObject.transform.localScale = new Vector3(0.25f, 0.25f, 1);
        if (PlayerManager.instance.isMe(EffectAvatar.PlayerVO.playerID, EffectAvatar.PlayerVO.type))
        {
            view.SetEffectType(NumberEffectView.EffectType.MyHurt);
            view.SetMyTweenPos();
        }
        else
        {
            view.SetEffectType(NumberEffectView.EffectType.normalHurt);
        }

    }
}
