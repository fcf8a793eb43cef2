/*
 * Sets up one reward box of the guild dungeon for wave curBo and forwards clicks to NuggetsPanel
 * with its config and state. Waves 3, 5 and 7 show the boss texture, greyed until reached; other
 * waves show a box sprite picked by state.
 */
using System.Collections.Generic;
using NetProtocol;
using UnityEngine;

public class NuggetBoxBt : MonoBehaviour
{
    public List<UISprite> boxSpriteList;
	public UIButton boxButton;
	public NuggetsPanel nParent;
	public UITexture nTexTure;
	private int mID = 1;
    private Config.DungeonGuildDungeon mDGA;//团副本怪物基本信息
	
	private int mState;
	public UILabel nDian;
	public static bool nIsWhat;
	public GameObject nBack;
	public GrayItem nGrayItem;
    public void SetInfo(int curBo, Config.DungeonGuildDungeon dgd)
	{
		mDGA = dgd;
		nDian.text = string.Empty;
		int num = -1;
		int curMaxWave = ManagerTemplate<GuildManager>.instance.mDGSSR.wave;//已完成波数
		int count2 = ManagerTemplate<GuildManager>.instance.mDGSSR.max;//最大波数
        string url = "UI/Texture/Login/" + dgd.bossStr;
        UnityEngine.Texture data = Resources.Load(url) as UnityEngine.Texture;
        nTexTure.mainTexture = data;
		switch (curBo)
		{
		case 3:
		case 5:
		case 7:			
			nTexTure.gameObject.SetActive(true);
			nBack.SetActive(false);
			nGrayItem.playGray(curMaxWave<curBo);
			break;
		default:
			// State is 0 if fewer waves than curBo are done, 2 if this wave's reward was taken,
			// and 1 otherwise; it indexes boxSpriteList. For waves 3, 5 and 7 it stays -1, so no
			// box sprite is shown.
			num = 1;
			if (curMaxWave < curBo)
			{
				num = 0;
			}
			else if (ManagerTemplate<GuildManager>.instance.isHaveGetReward(dgd.wave))
			{
				num = 2;
			}
			nBack.SetActive(true);
			nTexTure.gameObject.SetActive(false);
			break;
		}
		mState =num;
		UnityEngine.Debug.Log("mState"+mState);
		for (int i = 0; i < boxSpriteList.Count; i++)
		{
			bool isActive = i == num;
			boxSpriteList[i].gameObject.SetActive(isActive);
			if (isActive)
			{
				boxButton.tweenTarget = boxSpriteList[i].gameObject;
			}
		}
	}

	void OnClick()
	{
		nParent.ClickNuggetsBt(1,mDGA,mState);
	}
}
