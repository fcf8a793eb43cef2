/*
 * Greys out the controls under this object and restores them. playGray collects child labels,
 * sprites, buttons and textures and wraps each one in a ColorData that saves its state and applies
 * the grey look; the wrappers are kept in mColorData. playWhite restores every saved state and
 * clears the list. A repeated playGray(true) calls playWhite first, so the colors saved are the
 * original ones and not already-greyed ones.
 */
using UnityEngine;
using System.Collections.Generic;

public class GrayItem : MonoBehaviour {

	public UISprite frame;
	List<ColorData> mColorData = new List<ColorData>();

	public void playGray(bool isGray = true)
	{ 
		if(isGray == true)
		{
		
			if(frame != null)
			{
				frame.gameObject.SetActive(false);
			}

			if(mColorData.Count > 0)
			{
				playWhite();
			}


			// GetComponentsInChildren includes this object's own components and, by default, skips
			// inactive children.
			UILabel[] labels = gameObject.GetComponentsInChildren<UILabel>();
			UISprite[] spr = gameObject.GetComponentsInChildren<UISprite>();
			UIButton[] but = gameObject.GetComponentsInChildren<UIButton>();
			UITexture[] textures = gameObject.GetComponentsInChildren<UITexture>();


			for(int i = 0 ;i<textures.Length ;i++)
			{
				ColorData ct = new ColorData();
				ct.setInfo(textures[i],ColorData.CHANGETYPE_TEXTURE);
				ct.ChangeColor();
				mColorData.Add(ct);
			}



			for(int i = 0 ;i<but.Length ;i++)
			{
				ColorData ct = new ColorData();
				ct.setInfo(but[i],ColorData.CHANGETYPE_BUTTON);
				ct.ChangeColor();
				mColorData.Add(ct);
			}
			for(int i = 0 ;i<labels.Length ;i++)
			{
				ColorData ct = new ColorData();
				ct.setInfo(labels[i],ColorData.CHANGETYPE_LABEL);
				ct.ChangeColor();
				mColorData.Add(ct);
			}



			for(int i = 0 ;i<spr.Length ;i++)
			{
				ColorData ct = new ColorData();
				ct.setInfo(spr[i],ColorData.CHANGETYPE_SPRITE);
				ct.ChangeColor();
				mColorData.Add(ct);
			}

		}
		else
		{
			if(frame != null)
			{
				frame.gameObject.SetActive(true);
			}
			playWhite();
		}
	}

	/// <summary>
	/// States are restored in the order they were saved, and the list is then cleared, so the next
	/// playGray starts from nothing.
	/// </summary>
	void playWhite()
	{
		for(int i = 0;i<mColorData.Count;i++)
		{
			mColorData[i].ChangeColor(false);
		}
		mColorData.Clear();
	}
	/// <summary>
	/// Remembers one widget and its original state; mType selects which of the four widget fields
	/// is in use, and -1 marks an entry with nothing to restore.
	/// </summary>
	public class ColorData
	{
		public const int CHANGETYPE_LABEL = 0;
		public const int CHANGETYPE_SPRITE = 1;
		public const int CHANGETYPE_BUTTON = 2;
		public const int CHANGETYPE_TEXTURE = 3;

		private int mType;

		private UILabel mLa;
		private UISprite mSp;
		private UIButton mBt;
		private UITexture mTex;

		public GameObject frame;
		/// <summary>
		/// The button's isEnabled value from before it was disabled.
		/// </summary>
		private bool mIsEnter;

		/// <summary>
		/// Holds at most one saved color, which is read back as mColor[0].
		/// </summary>
		List<Color> mColor = new List<Color>();
		/// <summary>
		/// The cast has to match type; passing a UILabel with CHANGETYPE_SPRITE throws
		/// InvalidCastException.
		/// </summary>
		public void setInfo(MonoBehaviour ty,int type)
		{
			mType = type;
			if(type == CHANGETYPE_LABEL)
			{
				mLa = (UILabel)ty;
			}
			if(type == CHANGETYPE_SPRITE)
			{
				mSp = (UISprite)ty;
			}
			if(type == CHANGETYPE_BUTTON)
			{
				mBt = (UIButton)ty;
			}
			if(type == CHANGETYPE_TEXTURE)
			{
				mTex = (UITexture)ty;
			}
		}


		public void ChangeColor(bool isChange = true)
		{
			if(isChange == true)
			{
				mColor.Clear();
				if(mType == CHANGETYPE_LABEL)
				{
					// A label that is already gray is marked -1 and left alone on restore, because
					// there is no other color to return to; sprites and textures use black the
					// same way.
					if(mLa.color == Color.gray)
					{
						mType = -1;
						return ;
					}
					mColor.Add(mLa.color);
					mLa.color = Color.gray;
				}
				else if(mType == CHANGETYPE_SPRITE)
				{
					if(mSp.color == Color.black)
					{
						mType = -1;
						return ;
					}
					mColor.Add(mSp.color);
					mSp.color = Color.black;
				}
				else if(mType == CHANGETYPE_BUTTON)
				{
					// Buttons are not recolored; only isEnabled is turned off, and its earlier
					// value is saved.
					mIsEnter = mBt.isEnabled;
					mBt.isEnabled = false;
				}
				else if(mType == CHANGETYPE_TEXTURE)
				{
					if(mTex.color == Color.black)
					{
						mType = -1;
						return ;
					}
					mColor.Add(mTex.color);
					mTex.color = Color.black;
				}
			}
			else
			{

				// An entry with mType -1 matches no branch, so restoring leaves it unchanged.
				if(mType == CHANGETYPE_LABEL)
				{
					mLa.color = mColor[0];
				}
				else if(mType == CHANGETYPE_SPRITE)
				{
					mSp.color = mColor[0];
				}
				else if(mType == CHANGETYPE_BUTTON)
				{
					mBt.isEnabled = mIsEnter;
				}
				else if(mType == CHANGETYPE_TEXTURE)
				{
					mTex.color = mColor[0];
				}
			}

		}
	}
}
