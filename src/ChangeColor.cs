/*
 * Grays every sprite and label under this object and can restore them. Gray records each child's
 * current colour the first time it runs. DefColor restores only the children found then, and does
 * nothing before Gray has been called.
 */
using System.Collections.Generic;

using UnityEngine;

public class ChangeColor : MonoBehaviour {

    class SpriteData
    {
        public UISprite mSprite;

        public Color mColor;

        public SpriteData(UISprite sprite)
        {
            mSprite = sprite;
            // Stores the colour at capture time; this is what DefColor puts back.
            mColor = mSprite.color;
        }
    }

    class LableData
    {
        public UILabel mLabel;

        public Color mColor;

        public LableData(UILabel label)
        {
            mLabel = label;
            mColor = mLabel.color;
        }
    }
    List<SpriteData> mSpriteList;

    List<LableData> mLabelList;

    public void Gray()
    {
        // The lists are built once and later Gray calls reuse them, so the saved colours are those
        // from before the first graying.
        if (mSpriteList == null)
        {
            UISprite[] Sprites = GetComponentsInChildren<UISprite>();
            mSpriteList = new List<SpriteData>();
            foreach (UISprite sprite in Sprites)
            {
                mSpriteList.Add(new SpriteData(sprite));
            }
        }

        if(mLabelList == null)
        {
            UILabel[] Labels = GetComponentsInChildren<UILabel>();
            mLabelList = new List<LableData>();
            foreach (UILabel label in Labels)
            {
                mLabelList.Add(new LableData(label));
            }
        }

        foreach(SpriteData sprite in mSpriteList)
        {
            // 0xa9 on all three channels gives a mid gray, with full alpha.
            sprite.mSprite.color = new Color(0xa9 / 255.0f, 0xa9 / 255.0f, 0xa9 / 255.0f);
        }

        foreach(LableData label in mLabelList)
        {
            label.mLabel.color = new Color(0xa9 / 255.0f, 0xa9 / 255.0f, 0xa9 / 255.0f);
        }
    }

    public void DefColor()
    {
        if(mSpriteList != null)
        {
            foreach(SpriteData sprite in mSpriteList)
            {
                sprite.mSprite.color = sprite.mColor;
            }
        }

        if (mLabelList != null)
        {
            foreach(LableData label in mLabelList)
            {
                label.mLabel.color = label.mColor;
            }
        }
    }
}
