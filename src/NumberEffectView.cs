/*
 * Shows a floating number built from one sprite per character, plus an optional type badge and
 * sign sprite, then animates and recycles itself. Callers pick the sprites with SetType, ShowAdd
 * and SetNumber. They choose which tween group plays with SetEffectType, or aim the own-hurt tween
 * with SetMyTweenPos. When the tween ends, onTweenFinished resets the view, returns it to the pool
 * and lowers the shared hurt counter.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class NumberEffectView : MonoBehaviour
{
    public enum ColorType
    {
        white = 0,
        red = 1,
        blue = 2,
        green = 3,
        brown = 4
    }
    public enum EffectType
    {
        none = 0,
        normalHurt = 1,
        hardHurt = 2,
        MyHurt = 3
    }
	public List<UISprite> NumberList;
	public UISprite SpType;
	public UISprite SpAdd;
	public GameObject Container;
    public GameObject effectView;


    private TweenPosition myTweenPos;
    private UITweener[] tweeners;

    public void SetType(string typeName, string namePrefix = "baoji_")
	{
		SpType.spriteName = namePrefix + typeName;
		SpType.gameObject.SetActive(true);
		SpType.MakePixelPerfect ();
	}
	
	public void ShowAdd(string typeName, string namePrefix = "")
	{
        // With no prefix, a minus sign uses the SH_B set and any other sign uses SH_A, matching
        // the green/other split in SetNumber.
        if (namePrefix == string.Empty)
        {
            if (typeName == "-")
            {
                namePrefix = "SH_B";
            }
            else
            {
                namePrefix = "SH_A";
            }
        }
        SpAdd.gameObject.SetActive(true);
		SpAdd.spriteName = namePrefix + typeName;
        if ("baoji_" == namePrefix)
        {
            SpAdd.color = GetColor(ColorType.red);
        }
        SpAdd.gameObject.SetActive(true);
		SpAdd.MakePixelPerfect ();
	}
	
	public void SetNumber(string numStr, ColorType colorType = ColorType.red, string namePrefix = "")
	{
        if (namePrefix == string.Empty)
        {
            if (colorType == ColorType.green)
            {
                namePrefix = "SH_A";
            }
            else
            {
                namePrefix = "SH_B";
            }
        }
		// Each character becomes a sprite named prefix plus that character. For "128" in red with
		// five sprites, slots 0-2 show SH_B1, SH_B2 and SH_B8 and slots 3-4 are hidden. Characters
		// beyond the sprite count are dropped, and the tint is applied only for the baoji_ set.
		for(int i = 0; i < NumberList.Count; i++)
		{
			if(numStr.Length > i)
			{
				NumberList[i].spriteName = namePrefix + numStr[i];
                if ("baoji_" == namePrefix)
                {
                    NumberList[i].color = GetColor(colorType);
                }
				NumberList[i].gameObject.SetActive(true);
			}
			else
			{
				NumberList[i].gameObject.SetActive(false);
			}
		}
	}

    private Color GetColor(ColorType colorType)
    {
        if (colorType == ColorType.red)
            return new Color(0.99f, 0.1f, 0.1f);
        else if (colorType == ColorType.blue)
            return new Color(0.1f, 0.1f, 0.99f);
        else if (colorType == ColorType.green)
            return new Color(0.1f, 0.99f, 0.1f);
        else if (colorType == ColorType.brown)
            return new Color(0.99f, 0.72f, 0.11f);

        // White and any unlisted value fall back to plain white.
        return new Color(1.0f, 1.0f, 1.0f);
    }

    public void onTweenFinished()
    {
        Reset();
        Pool.Recycle(this.effectView, false);
        PlayerHurtAction.curHurtCount--;
    }

    //设置特效走势，buff伤害反弹，怪物正常攻击
    public void SetEffectType(EffectType type)
    {
        // Tweeners in group 0 run for every type, and the others run only when their group equals
        // the chosen type. Without includeInactive, tweeners on inactive children are not touched.
        UITweener[] tweenergroup = this.gameObject.GetComponentsInChildren<UITweener>();
        foreach (UITweener tweener in tweenergroup)
        {
            if (tweener.tweenGroup == (int)type || tweener.tweenGroup == 0)
            {
                tweener.enabled = true;
            }
            else
            {
                tweener.enabled = false;
            }
        }
    }
    public void SetMyTweenPos()
    {
        // The tween moves away from the way the player faces: facing right gives from (-40,30,0)
        // and to (-80,30,0).
        Vector3 middle = (PlayerManager.PlayerView.AniControl.IsRightDirection() == false) ? Vector3.right : Vector3.left;

        TweenPosition[] tweenPosGroup = this.gameObject.GetComponentsInChildren<TweenPosition>();
        foreach (TweenPosition tweenerPos in tweenPosGroup)
        {
            // The last TweenPosition found in the MyHurt group is kept; if none is found, the one
            // from an earlier call is reused.
            if (tweenerPos.tweenGroup == (int)EffectType.MyHurt)
            {
                myTweenPos = tweenerPos;
            }
        }
        if (myTweenPos != null)
        {
            myTweenPos.from = (middle * 40) + Vector3.up * 30;
            myTweenPos.to = (middle * 80) + Vector3.up * 30;
        }

        this.transform.localPosition = new Vector3(0, 30, 0);
    }

    void Awake()
    {
        // These are cached once, including inactive children, so that Reset can restart all of
        // them.
        tweeners = this.gameObject.GetComponentsInChildren<UITweener>(true);
    }

    public void Reset()
    {
        this.transform.localPosition = new Vector3(0, 30, 0);
        Container.transform.localPosition = Vector3.zero;
        SpType.gameObject.SetActive(false);
        SpType.gameObject.transform.localPosition = new Vector3(0.0f, 6.0f, 0);
        SpAdd.gameObject.SetActive(false);
        SpAdd.gameObject.transform.localPosition =new Vector3(21.0f,6.0f,0);
        for (int i = 0; i < NumberList.Count; i++)
        {
            NumberList[i].gameObject.SetActive(false);
            NumberList[i].color = Color.white;
        }
        
        // An exception stops the remaining tweens from restarting but is not passed on to the
        // caller.
        try
        {
            foreach (UITweener x in tweeners)
            {
                x.ResetToBeginning();
                x.PlayForward();
                x.Play();
            }
        }
        catch (Exception)
        { }
    }
}
