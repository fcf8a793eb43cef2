/*
 * Fills one player row in the social panel from a FriendInfo: name, class, level, power, guild and
 * online state, in grey when offline and a lighter colour when online. setInfo also chooses
 * between a blessing button and the online label by group type, while setRecommendFriendInfo adds
 * VIP and card display. Clicking the row hands the player to parentPanel and toggles isShow, and
 * ResShow plays the Bt tween when another player is picked. Add-friend and blessing send
 * notifications to Social_NewCommand and disable their button.
 */
using UnityEngine;
using Games.GlobeDefine;
using NetProtocol;
using Config;

public class Socia_NewPlayerInfoBT : MonoBehaviour
{
    public UILabel NameUI;
    public UILabel ProfeUI;
    public UILabel LeveUI;
    public UILabel powerUI;
    public UILabel guildUI;
    public UILabel OnlineStatusLabel;
    public UIButton nBlessingBtn;
    public UIWidget Wideget;
    public Social_NewPanel parentPanel;
    public UIButton btAddFriend;
    public UIPlayTween Bt;
    public TweenScale TS;
    public FriendInfo mCurFriendInfo;
	public GameObject backMap;
	public UILabel nRunTime;
	public UILabel nKillTimec;
    public bool isShow = false;

    public UIButton btnCheckPlayer;
    public UIGrid nVipGrid;
    public UISprite[] nVipList;
    public UISprite nCard;

    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnCheckPlayer).onClick = OnClickbtnCheckPlayer;
    }

    public void setInfo(FriendInfo fi)
    {
        // color1 opens every text's colour tag and starts grey, being replaced when status is
        // non-zero; color2 closes the tag.
        string color1 = "[8F8F8F]";
        string color2 = "[-]";

        if (fi.status == 0)
        {
            OnlineStatusLabel.text = color1 + "离线" + color2;
        }
        else
        {
            color1 = "[F9D5A1]";
            OnlineStatusLabel.text = color1 + "在线" + color2;
        }

        // Entries in the FRIEND group show the blessing button in place of the online label; every
        // other group shows the label.
        if (fi.group_type == (byte)FRIEND_TYPE.FRIEND)
        {
            nBlessingBtn.gameObject.SetActive(true);
            OnlineStatusLabel.gameObject.SetActive(false);
        }
        else
        {
            nBlessingBtn.gameObject.SetActive(false);
            OnlineStatusLabel.gameObject.SetActive(true);
        }

        // Blessing is enabled only when blessing_status is 1.
        nBlessingBtn.isEnabled = fi.blessing_status == 1;

        powerUI.text = color1 + fi.power + color2;
        this.mCurFriendInfo = fi;
        NameUI.text = color1 + fi.name;
        // Any career other than warrior or master falls through to the third class name.
        if (fi.career == (int)Career_Type.CareerType_Warrior)
        {
            ProfeUI.text = color1 + "战士" + color2;
        }
        else if (fi.career == (int)Career_Type.CareerType_Master)
        {
            ProfeUI.text = color1 + "法师" + color2;
        }
        else 
        {
            ProfeUI.text = color1 + "道士" + color2;
        }

        // A null or empty guild name shows the word for none.
        if (fi.guild_name == null || fi.guild_name == string.Empty)
            guildUI.text = color1 + "无" + color2;
        else
            guildUI.text = color1 + fi.guild_name + color2;
        LeveUI.text = color1 + fi.lv + color2;
    }

    public void setRecommendFriendInfo(FriendInfo fi)
    {
		UnityEngine.Debug.Log ("######setRecommendFriendInfo" + fi.name);
		this.mCurFriendInfo = fi;
		OnlineStatusLabel.text = string.Empty;
		string color1 = "[8f8f8f]";
		string color2 = "[-]";
		
		this.mCurFriendInfo = fi;
		if(fi.status == 0)
		{
			OnlineStatusLabel.text = color1 + "离线" + color2;
		}
		else
		{
			color1 = "[F9D5A1]";
			OnlineStatusLabel.text = color1 + "在线" + color2;
		}
		
		NameUI.text = color1 + fi.name + color2;
		if(fi.career == (int)Career_Type.CareerType_Warrior)
		{
			ProfeUI.text = color1 + "战士" + color2;
		}
		else if(fi.career == (int)Career_Type.CareerType_Master)
		{
			ProfeUI.text = color1 + "法师" + color2;
		}
		else 
		{
			ProfeUI.text = color1 + "道士" + color2;
		}
		if(fi.guild_name == null || fi.guild_name == string.Empty)
			guildUI.text = color1+ "无" +color2;
		else
			guildUI.text = color1+ fi.guild_name +color2;
		LeveUI.text = color1 + fi.lv + color2;
		powerUI.text = color1 + fi.power + color2;
		
        //Vip
        ManagerTemplate<VipManager>.instance.GetPlayerVipAndCardInfo(fi.vip, fi.card_status, nVipGrid, nVipList, nCard);
    }
    public void clear()
    {
        if (TS != null)
        {
            // Rewinds the scale tween to its start when one is assigned.
            TS.ResetToBeginning();
        }
    }
    public void ResShow(long id)
    {
        if (this.mCurFriendInfo == null)
            return;
        // Bt plays only for a shown row whose player differs from id; isShow is cleared whatever
        // the id, but a null player returns before that.
        if (this.isShow && id != this.mCurFriendInfo.id)
        {
            Bt.Play(true);
        }
        isShow = false;
    }

    #region UIinteractive
    void OnClickbtnCheckPlayer(GameObject go)
    {
        parentPanel.clickPlayer(this.mCurFriendInfo);
        // isShow is toggled after clickPlayer, so the parent call runs while the previous state is
        // still set.
        isShow = !isShow;
    }
    public void OnClickBtnAddFriend()
    {
        // Disabled before sending so repeated clicks send no duplicate requests; nothing in this
        // class enables it again.
        btAddFriend.isEnabled = false;
        var req = new FriendAddReq();
        // The request takes an array of ids; here it carries only this row's player.
        req.ids = new long[] { mCurFriendInfo.id };
        PureMVC.Patterns.Facade.Instance.SendNotification(Social_NewCommand.NAME, req, "_SOCIAL_ADD_FRIEND");
    }
    public void OnClickBtnBlessing()
    {
        // The player id itself is the notification body, and the button is disabled after sending.
        PureMVC.Patterns.Facade.Instance.SendNotification(Social_NewCommand.NAME, mCurFriendInfo.id, "_SOCIAL_BLESSING");
        nBlessingBtn.isEnabled = false;
    }
    #endregion
}
