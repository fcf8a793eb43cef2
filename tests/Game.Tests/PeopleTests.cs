// People in the town through the game's own classes against the Server stand-in with
// tests/data/people.json: tips and notices, chat, friends, party, guild, rankings, instant messages.
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using PrireLin.Managers;
using UnityEngine;
using Xunit;

public class PeopleTests
{
	const string Script = "tests/data/people.json";
	const string Ui = "Map/uiLayer/";

	/// Whether a label under path (shown) ends with the text.
	static bool Shows(string path, string text)
	{
		GameObject go = GameRun.Shown(path);
		return go != null && go.GetComponentsInChildren<UILabel>().Any(l => l.text.EndsWith(text));
	}

	/// Presses a town button until its panel shows (the function buttons answer once the server has
	/// opened their functions).
	static void Open(string button, string panel)
	{
		Assert.True(GameRun.Until(() => { if (GameRun.Shown(panel) == null) GameRun.Click(button); return GameRun.Until(() => GameRun.Shown(panel) != null, 30); }, 20), "no " + panel);
	}

	/// The shown row (name, name#2...) whose label is the text.
	static string RowOf(string row, string text)
	{
		for (int n = 1; n < 20; n++)
		{
			string path = n == 1 ? row : row + "#" + n;
			if (GameRun.Label(path + "/messagetxt") == text) return path;
		}
		return row;
	}

	static int Count(string pattern)
	{
		return Regex.Matches(GameRun.Printed(), pattern).Count;
	}

	[Fact]
	public void ATipByIdShowsItsRowsTextAndTheServersNoticeScrolls()
	{
		GameRun.Login(Script);
		GameRun.Capture();

		// The map entry's notices (tip 3907, scrolling ones) name their players from the reply, one
		// after the other as the banner's tween ends; the hero's own gets no blessing button.
		Assert.True(GameRun.Until(() => GameRun.Label(Ui + "Mareen/textLabel") == "Bram reached level 2"));
		Assert.NotNull(GameRun.Shown(Ui + "Mareen/btnBlessing"));
		Assert.True(GameRun.Until(() => GameRun.Label(Ui + "Mareen/textLabel") == "Aldric reached level 20"));
		Assert.Null(GameRun.Shown(Ui + "Mareen/btnBlessing"));
		// The banner goes back to the pool; a later notice takes it anew.
		Assert.True(GameRun.Until(() => GameRun.Shown(Ui + "Mareen") == null));
		NetProtocol.TipsResp later = TipsManager.CreateResp();
		later.tips_id = 3907;
		later.text_list = new[] { "30" };
		later.player_list = new[] { new NetProtocol.PlayerSnapshot { id = 2003, name = "Cara" } };
		TipsManager.ShowTip(later);
		Assert.True(GameRun.Until(() => GameRun.Label(Ui + "Mareen/textLabel") == "Cara reached level 30"));

		// Using a potion: the server's use reply raises tip 325 with the goods' name.
		ItemManager.UseItem(5001, 1);
		Assert.True(GameRun.Until(() => GameRun.Label(Ui + "Tip/txtTips") == "Used potion"));
		Assert.Contains("recv 15550 GoodsUseGoodsReq {\"id\":5001,\"num\":1}", GameRun.Printed());
	}

	/// A horn message (chat 10, horn 1) from Bram, as the chat proxy hands it to the banners.
	static void Horn(string text)
	{
		PureMVC.Patterns.Facade.Instance.SendNotification(TipsNotes.ADD_BBMSG, new NetProtocol.RespChatInfo { chat_type = 10, horn_type = 1, content_type = 2, talk_player_id = 2002, talk_player_name = "Bram", to_player_name = "", sound_url = "", content = text, scene_list = new int[0], item_infos = new NetProtocol.ItemSnapshot[0], player_list = new NetProtocol.PlayerSnapshot[0] });
	}

	static bool Banner(string text)
	{
		return Enumerable.Range(1, 5).Any(n => Shows(Ui + (n == 1 ? "BiliBili" : "BiliBili#" + n), text));
	}

	[Fact]
	public void AHornRightAfterAShownHornOfItsTypeWaitsForABannerToNearItsEnd()
	{
		GameRun.ToTown(Script);
		// Each horn shown stamps its type; the next within 3 s of the last stamp waits in the queue
		// until a banner nears its end (each banner tells it once, a second after it shows).
		Horn("first horn");
		Assert.True(GameRun.Until(() => Banner("first horn")));
		GameRun.Until(() => false, 40);
		Thread.Sleep(4100);
		Horn("second horn");
		Horn("third horn");
		Assert.True(GameRun.Until(() => Banner("second horn")));
		Assert.False(GameRun.Until(() => Banner("third horn"), 20));
		Assert.True(GameRun.Until(() => Banner("third horn")));
	}

	[Fact]
	public void TheChatPanelShowsTheHistorySendsOnTheWorldChannelAndByHorn()
	{
		const string Chat = Ui + "ChatPanel/";
		GameRun.ToTown(Script);
		Assert.True(GameRun.Until(() => GameRun.Shown(Ui + "Mareen") != null));
		GameRun.Capture();

		// The town's chat part shows the history (61003); its button opens the panel with it.
		Assert.True(GameRun.Until(() => Shows("Map/birthPos/chatpart", "good morning")));
		Open("Map/birthPos/chatpart/btnChat", Ui + "ChatPanel");
		Assert.True(GameRun.Until(() => Shows(Chat + "ListParent", "who goes to the mines")));

		// The script's heartbeat answers one fixed server time, so a heartbeat between two sends sets the
		// clock of the six seconds between them back: none goes out while this test sends.
		int heartBeat = TimeManager.HeartBeatTime;
		TimeManager.HeartBeatTime = 30000;
		try
		{
			// An empty message sends nothing; the horn (three in the bag) is unchecked for plain chat.
			GameRun.Click(Chat + "BtnSend");
			GameRun.Click(Chat + "SpeakerIcon");
			GameRun.Type(Chat + "InputMsg", "hello all");
			GameRun.Click(Chat + "BtnSend");
			Assert.True(GameRun.Until(() => Shows(Chat + "ListParent", "hello all") && Shows(Ui + "BiliBili", "selling a sword")));
			Assert.Equal(1, Count("recv 61001 ChatReq [^\\n]*\"chat_type\":1,[^\\n]*\"content\":\"hello all\""));

			// Past the six seconds between two messages, the horn (checked again by the horn that came
			// in) goes out as a horn on the world channel.
			Thread.Sleep(6100);
			if (GameRun.Shown(Chat + "SpeakerIcon/SPSpkCheck") == null) GameRun.Click(Chat + "SpeakerIcon");
			GameRun.Type(Chat + "InputMsg", "selling a sword");
			GameRun.Click(Chat + "BtnSend");
			Assert.True(GameRun.Until(() => Count("recv 61001 ChatReq") == 2));
			Assert.Equal(1, Count("recv 61001 ChatReq \\{\"horn_type\":1,[^\\n]*\"chat_type\":10,[^\\n]*\"selling a sword\""));
			// A "!" message is a GM command (SENT_GM): it goes as 61002, not to a channel.
			Thread.Sleep(6100);
			GameRun.Type(Chat + "InputMsg", "!level 30");
			GameRun.Click(Chat + "BtnSend");
			Assert.True(GameRun.Until(() => Count("recv 61002 ") == 1));
			Assert.Contains("recv 61002 GmCmdReq {\"content\":\"!level 30\"}", GameRun.Printed());
			Assert.Equal(2, Count("recv 61001 ChatReq"));
		}
		finally { TimeManager.HeartBeatTime = heartBeat; }
		GameRun.Click(Chat + "BtnClose");
	}

	[Fact]
	public void AChannelWithALiveMessageStillAsksForItsHistory()
	{
		const string Chat = Ui + "ChatPanel/";
		GameRun.ToTown(Script);
		Assert.True(GameRun.Until(() => GameRun.Shown(Ui + "Mareen") != null));
		GameRun.Capture();
		Open("Map/birthPos/chatpart/btnChat", Ui + "ChatPanel");

		// The second message's reply brings a live team message (61001#2) before the team channel is
		// opened; its toggle (Btn4, channel 3) still asks for the team's history (61003).
		int heartBeat = TimeManager.HeartBeatTime;
		TimeManager.HeartBeatTime = 30000;
		try
		{
			GameRun.Type(Chat + "InputMsg", "hello all");
			GameRun.Click(Chat + "BtnSend");
			Assert.True(GameRun.Until(() => Count("recv 61001 ChatReq") == 1));
			Thread.Sleep(6100);
			GameRun.Type(Chat + "InputMsg", "anyone");
			GameRun.Click(Chat + "BtnSend");
			Assert.True(GameRun.Until(() => Shows(Chat + "ListParent", "hi team")));
		}
		finally { TimeManager.HeartBeatTime = heartBeat; }
		GameRun.Click(Chat + "Btn4");
		Assert.True(GameRun.Until(() => Count("recv 61003 ChatRequestHistoryReq [^\\n]*\"type\":3") == 1));
		GameRun.Click(Chat + "BtnClose");
	}

	[Fact]
	public void AChannelToggleSelectsItsChannelTheGuildOneWithoutAGuildShowsTheHint()
	{
		const string Chat = Ui + "ChatPanel/";
		GameRun.ToTown(Script);
		Assert.True(GameRun.Until(() => GameRun.Shown(Ui + "Mareen") != null));
		GameRun.Capture();

		// The guild toggle (Btn3, channel 2): a message there without a guild gets the code's hint, and nothing goes out.
		Open("Map/birthPos/chatpart/btnChat", Ui + "ChatPanel");
		GameRun.Click(Chat + "Btn3");
		// The channel toggles are one group: the world one goes off.
		Assert.True(GameRun.Shown(Chat + "Btn3").GetComponent<UIToggle>().value);
		Assert.False(GameRun.Shown(Chat + "Btn1").GetComponent<UIToggle>().value);
		GameRun.Type(Chat + "InputMsg", "hi guild");
		GameRun.Click(Chat + "BtnSend");
		Assert.True(GameRun.Until(() => GameRun.Label(Ui + "Tip/txtTips") == "You are in no guild"));
		GameRun.Click(Chat + "BtnClose");
		Assert.DoesNotContain("recv 61001", GameRun.Printed());
	}

	[Fact]
	public void FriendsLookForAddBlessDeleteRecommendedAndTheInviteCode()
	{
		const string Friends = Ui + "SocialPanel/";
		GameRun.ToTown(Script);
		Assert.True(GameRun.Until(() => GameRun.Shown(Ui + "Mareen") != null));
		GameRun.Capture();

		// The Social function button opens the panel; looking for a name lists the server's finds.
		Open("Map/birthPos/TopLeft1/grid/functionTemplate(Clone)#2/btnFunction", Ui + "SocialPanel");
		GameRun.Type(Friends + "SearchKeyWords", "Bram");
		GameRun.Click(Friends + "addFriendPlane/btnLookFor");
		Assert.True(GameRun.Until(() => Shows(Friends + "recommedDrogPanelObj", "Bram[-]") && Shows(Friends + "recommedDrogPanelObj", "Cara[-]")));
		GameRun.Click(Friends + "recommedDrogPanelObj/recommedDrogBTTemplet(Clone)/btAddFriend");
		Assert.True(GameRun.Until(() => !Shows(Friends + "recommedDrogPanelObj", "Bram[-]")));

		// The friend list (friends and enemies from one reply): bless the friend, delete the enemy.
		GameRun.Click(Friends + "btnFriendList");
		Assert.True(GameRun.Until(() => Shows(Friends + "drogPanelObj", "Bram")));
		GameRun.Click(Friends + "drogPanelObj/drogBTTemplet(Clone)/nBlessingBtn");
		GameRun.Click(Friends + "btnEnermyList");
		Assert.True(GameRun.Until(() => Shows(Friends + "drogPanelObj", "Eve")));
		PlayerLoopHost.Frame(); // the new rows bind their buttons as they start
		GameRun.Click(Friends + "drogPanelObj/drogBTTemplet(Clone)/btnCheckPlayer");
		GameRun.Click(Friends + "clickEnemyPanel/btnDelete");
		Assert.True(GameRun.Until(() => !Shows(Friends + "drogPanelObj", "Eve")));

		// The invite code from the server; a code that is no number is refused with a hint.
		GameRun.Click(Friends + "btnInviteCode");
		Assert.True(GameRun.Until(() => GameRun.Shown(Friends + "inviteCodePanelObj/myInviteCode").GetComponent<UIInput>().value == "1001"));
		GameRun.Type(Friends + "inviteCodePanelObj/friendInviteCode", "abc");
		GameRun.Click(Friends + "inviteCodePanelObj/btnSubmitInviteCode");
		Assert.True(GameRun.Until(() => GameRun.Label(Ui + "Tip/txtTips") == "输入有误！"));
		GameRun.Click(Friends + "btnClosePanel");

		// The recommended friend (16013, asked as the panel opened) waits in the instant messages.
		Open(Ui + "InstantMessageButton/btnOpenMsgPanel", Ui + "InstantMessagePanel");
		Assert.True(GameRun.Until(() => Shows(Ui + "InstantMessagePanel/messageContainer/grid", "Dara请求加您为好友")));
		GameRun.Click(RowOf(Ui + "InstantMessagePanel/messageContainer/grid/template(Clone)", "Dara请求加您为好友") + "/btnAccept");
		Assert.True(GameRun.Until(() => !Shows(Ui + "InstantMessagePanel/messageContainer/grid", "Dara请求加您为好友")));
		// (The party application and the guild invite pushed with it stay: the list is cleared.)
		GameRun.Click(Ui + "InstantMessagePanel/btnClearList");
		Assert.True(GameRun.Until(() => GameRun.Shown(Ui + "InstantMessagePanel") == null && GameRun.Shown(Ui + "InstantMessageButton") == null));

		// The accept's request is printed by the server on its own time.
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 16001 FriendAddReq {\"ids\":[2004]}")));
		string printed = GameRun.Printed();
		Assert.Contains("recv 16013 FriendRecommendReq", printed);
		Assert.Contains("recv 16000 FriendFindReq {\"name\":\"Bram\"}", printed);
		Assert.Contains("recv 16001 FriendAddReq {\"ids\":[2002]}", printed);
		Assert.Contains("recv 16002 FriendSelectReq", printed);
		Assert.Contains("recv 16015 BlessingReq {\"friend_player_id\":2002}", printed);
		Assert.Contains("recv 16004 FriendDelReq {\"id\":2005}", printed);
		Assert.Contains("recv 16020 InviteInfoReq", printed);
		Assert.DoesNotContain("recv 16021", printed);
	}

	[Fact]
	public void PartyFromNearbyPlayersInviteApplyAssignKickAndQuit()
	{
		const string Party = Ui + "PartyPanel/";
		const string Near = Party + "drogPanelObj/nearPlayerDrogBTTemplet(Clone)";
		GameRun.ToTown(Script);
		Assert.True(GameRun.Until(() => GameRun.Shown(Ui + "Mareen") != null));
		GameRun.Capture();

		// The Party function button; the nearby players from the server.
		Open("Map/birthPos/TopLeft1/grid/functionTemplate(Clone)#4/btnFunction", Ui + "PartyPanel");
		GameRun.Click(Party + "btnNearPlayerToggle");
		Assert.True(GameRun.Until(() => Shows(Near + "#3", "Finn")));
		PlayerLoopHost.Frame(); // the new rows bind their buttons as they start
		// Inviting one without a team makes the party first (three members); Eve's team is applied to.
		GameRun.Click(Near + "/btnMakeTeam");
		Assert.True(GameRun.Until(() => PartyManager.instance.isInParty && PartyManager.instance.memberlist.Count == 3));
		GameRun.Click(Near + "#2/btnMakeTeam");
		// A third invite into the full party is refused with the hint.
		GameRun.Click(Near + "#3/btnMakeTeam");
		Assert.True(GameRun.Until(() => GameRun.Label(Ui + "Tip/txtTips") == "The party is full"));

		// The members: Cara is kicked, Bram made leader, then the party is left.
		GameRun.Click(Party + "btnTeamMsgToggle");
		Assert.False(GameRun.Shown(Party + "btnNearPlayerToggle").GetComponent<UIToggle>().value); // the tabs are one group
		Assert.True(GameRun.Until(() => Shows(Party + "memberlist/member3", "Cara")));
		GameRun.Click(Party + "memberlist/member3");
		GameRun.Click(Party + "btnKickMember");
		Assert.True(GameRun.Until(() => GameRun.Shown(Party + "memberlist/member3") == null && Shows(Party + "memberlist/member2", "Bram")));
		GameRun.Click(Party + "memberlist/member2");
		GameRun.Click(Party + "btnAssignLeader");
		Assert.True(GameRun.Until(() => PartyManager.instance.memberlist.Find(m => m.id == 2002).position == 1));
		// No longer the leader: choosing Bram leaves the leader's buttons off (PartyMediator).
		for (int i = 0; i < 10; i++) PlayerLoopHost.Frame(); // the panel's redraw after the lead's change
		Assert.False(GameRun.Shown(Party + "memberlist/member2").GetComponent<UIToggle>().value); // it clears the choice (toggleCancelSelect)
		GameRun.Click(Party + "memberlist/member2");
		Assert.False(GameRun.Shown(Party + "btnKickMember").GetComponent<UIButton>().isEnabled);
		GameRun.Click(Party + "btnQuitParty");
		Assert.True(GameRun.Until(() => !PartyManager.instance.isInParty && GameRun.Shown(Party + "memberlist/member1") == null));
		// Without a party (its member list is null) the town's party count shows X0.
		Assert.True(GameRun.Until(() => GameRun.Label("Map/birthPos/txtTeamCount") == "X0"));
		GameRun.Click(Party + "btnClosePanel");
		GameRun.Until(() => GameRun.Shown(Party + "memberlist") == null, 60);

		string printed = GameRun.Printed();
		Assert.Contains("recv 13024 PlayerCreateTeamReq", printed);
		Assert.Contains("recv 13025 PlayerInviteReq {\"player_id\":2004}", printed);
		Assert.Contains("recv 13027 PlayerPetitionReq {\"team_id\":7002}", printed);
		Assert.DoesNotContain("PlayerInviteReq {\"player_id\":2006}", printed);
		Assert.Contains("recv 13029 PlayerAppointTeamerReq {\"player_id\":2002}", printed);
		Assert.Contains("recv 13030 PlayerKickTeamReq {\"player_id\":2003}", printed);
		Assert.Contains("recv 13031 PlayerQuitTeamReq", printed);
	}

	[Fact]
	public void RankingsShowTheServersListForTwoKinds()
	{
		const string Billboard = Ui + "BillboardPanel/";
		GameRun.ToTown(Script);
		Assert.True(GameRun.Until(() => GameRun.Shown(Ui + "Mareen") != null));
		GameRun.Capture();

		// The Billboard function button opens the power ranking (kind 1): the server's rows and my rank.
		Open("Map/birthPos/TopLeft1/grid/functionTemplate(Clone)#5/btnFunction", Billboard + "tempBt");
		Assert.True(GameRun.Until(() => Shows(Ui + "BillboardPanel", "Bram") && Shows(Ui + "BillboardPanel", "Cara")));
		Assert.Equal("[00ff00]3[-]", GameRun.Label(Billboard + "MyPaiHan"));
		// The level ranking (kind 6) from its sort button: the server's second list replaces the first.
		GameRun.Click(Billboard + "nScrollToggle/nSortSub(Clone)#2/nBt");
		Assert.True(GameRun.Until(() => Shows(Ui + "BillboardPanel", "Finn") && !Shows(Ui + "BillboardPanel", "Bram")));
		Assert.False(GameRun.Shown(Billboard + "nScrollToggle/nSortSub(Clone)/nBt").GetComponent<UIToggle>().value); // one toggle group
		// The page before the first is no page: nothing is asked.
		GameRun.Click(Billboard + "btnUp");
		GameRun.Click(Billboard + "btnClose");

		string printed = GameRun.Printed();
		Assert.Contains("recv 45001 RankPowerReq {\"page\":1,\"type\":1}", printed);
		Assert.Contains("recv 45001 RankPowerReq {\"page\":1,\"type\":6}", printed);
		Assert.Equal(2, Count("recv 45001"));
	}

	[Fact]
	public void RankingsOpenedASecondTimeAskAgainAndShowTheRows()
	{
		const string Billboard = Ui + "BillboardPanel/";
		GameRun.ToTown(Script);
		Assert.True(GameRun.Until(() => GameRun.Shown(Ui + "Mareen") != null));
		GameRun.Capture();
		Open("Map/birthPos/TopLeft1/grid/functionTemplate(Clone)#5/btnFunction", Billboard + "tempBt");
		GameRun.Click(Billboard + "btnClose");
		Assert.True(GameRun.Until(() => GameRun.Shown(Ui + "BillboardPanel") == null));
		Open("Map/birthPos/TopLeft1/grid/functionTemplate(Clone)#5/btnFunction", Billboard + "tempBt");
		// The script answers the second request with its second list (Finn's); the first list's
		// rows were hidden on closing.
		Assert.True(GameRun.Until(() => Shows(Ui + "BillboardPanel", "Finn")));
		Assert.Equal(2, Count("recv 45001 RankPowerReq \\{\"page\":1,\"type\":1\\}"));
	}

	[Fact]
	public void RankingsLookAtMyRankAsksThePageThatHoldsIt()
	{
		const string Billboard = Ui + "BillboardPanel/";
		// The power ranking with my rank 17 of 20: at 8 rows a page, rank 17 is on page 3.
		string json = System.IO.File.ReadAllText(System.IO.Path.Combine(GameRun.Root, Script))
			.Replace("\"rank\": 3,", "\"rank\": 17,").Replace("\"total\": 2,", "\"total\": 20,");
		GameRun.ToTown(json);
		Assert.True(GameRun.Until(() => GameRun.Shown(Ui + "Mareen") != null));
		GameRun.Capture();
		Open("Map/birthPos/TopLeft1/grid/functionTemplate(Clone)#5/btnFunction", Billboard + "tempBt");
		Assert.True(GameRun.Until(() => GameRun.Label(Billboard + "TotalNum") == "1/3"));
		GameRun.Click(Billboard + "btnLookMySelf");
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 45001 RankPowerReq {\"page\":3,\"type\":1}")));
	}

	[Fact]
	public void InstantMessagesListThePushesAnswerThePartyInviteTheApplicationTheGuildInviteAndClear()
	{
		const string Party = Ui + "PartyPanel/";
		const string Messages = Ui + "InstantMessagePanel/";
		const string Slot = Messages + "messageContainer/grid/template(Clone)";
		GameRun.ToTown(Script);
		Assert.True(GameRun.Until(() => GameRun.Shown(Ui + "Mareen") != null));
		GameRun.Capture();

		// The party panel's setting off: invites then wait in the instant messages.
		Open("Map/birthPos/TopLeft1/grid/functionTemplate(Clone)#4/btnFunction", Ui + "PartyPanel");
		if (GameRun.Shown(Party + "btnSetting").GetComponent<UIToggle>().value) GameRun.Click(Party + "btnSetting");
		GameRun.Click(Party + "btnClosePanel");
		GameRun.Until(() => GameRun.Shown(Ui + "PartyPanel") == null, 60);

		// The Social panel asks for recommended friends; the server's reply brings Dara and Gus's party
		// invite: the message button shows them.
		Open("Map/birthPos/TopLeft1/grid/functionTemplate(Clone)#2/btnFunction", Ui + "SocialPanel");
		GameRun.Click(Ui + "SocialPanel/btnClosePanel");
		Assert.True(GameRun.Until(() => GameRun.Shown(Ui + "InstantMessageButton/btnOpenMsgPanel") != null));
		Open(Ui + "InstantMessageButton/btnOpenMsgPanel", Ui + "InstantMessagePanel");
		// (The four come in one reply, each its own message: the rows are waited for, each.)
		Assert.True(GameRun.Until(() => Shows(Messages + "messageContainer/grid", "Gus邀请您组队") && Shows(Messages + "messageContainer/grid", "Dara请求加您为好友")
			&& Shows(Messages + "messageContainer/grid", "Finn申请加入您的队伍") && Shows(Messages + "messageContainer/grid", "邀请您加入帮会【[00ff00]Ash[-]】")));

		// Accept the invite (the invitee's answer) and Finn's application to the hero's party.
		GameRun.Click(RowOf(Slot, "Gus邀请您组队") + "/btnAccept");
		Assert.True(GameRun.Until(() => !Shows(Messages + "messageContainer/grid", "Gus邀请您组队") && Shows(Messages + "messageContainer/grid", "Dara请求加您为好友")));
		GameRun.Click(RowOf(Slot, "Finn申请加入您的队伍") + "/btnAccept");
		Assert.True(GameRun.Until(() => !Shows(Messages + "messageContainer/grid", "Finn申请加入您的队伍")));
		// Eve's guild invite accepted: the server's answer tells of the manor war (40045, 40056), whose
		// tip's OK goes into the area (40046); the area's fight info (40049) names the two guilds.
		// (The script sends no guild id with the answer: the later tests start without a guild.)
		GameRun.Click(RowOf(Slot, "[00ff00]Eve  [-]邀请您加入帮会【[00ff00]Ash[-]】") + "/btnAccept");
		Assert.True(GameRun.Until(() => GameRun.Label(Ui + "TipsPanel/TxtTips") == "领地战已开启，是否参与？"));
		PlayerLoopHost.Frame(); // the tip binds its button as it starts
		GameRun.Click(Ui + "TipsPanel/BtnOK");
		Assert.True(GameRun.Until(() => GameRun.Label(Ui + "AreaFightInfoView/MyGuildName") == "Ash" && GameRun.Label(Ui + "AreaFightInfoView/OtherGuildName") == "Oak"));
		// The statues' health (40048): the defender's 800 of 1000 on my bar, the attacker's 300 on the other.
		Assert.True(GameRun.Until(() => GameRun.Shown(Ui + "AreaFightInfoView/OtherBloodBar").GetComponent<UIProgressBar>().value == 0.3f));
		Assert.Equal(0.8f, GameRun.Shown(Ui + "AreaFightInfoView/MyBloodBar").GetComponent<UIProgressBar>().value);
		UIManager.instance.CloseUIPanel("UI/Prefab/Guild/AreaFightInfoView");
		// Clearing the list removes the rest.
		Open(Ui + "InstantMessageButton/btnOpenMsgPanel", Ui + "InstantMessagePanel");
		Assert.True(GameRun.Until(() => Shows(Messages + "messageContainer/grid", "Dara请求加您为好友")));
		GameRun.Click(Messages + "btnClearList");
		Assert.True(GameRun.Until(() => GameRun.Shown(Ui + "InstantMessagePanel") == null && InstantMessageManager.instance.messageList.Count == 0));
		Assert.True(GameRun.Until(() => GameRun.Shown(Ui + "InstantMessageButton") == null)); // the button goes with an empty list

		// The setting back on.
		Open("Map/birthPos/TopLeft1/grid/functionTemplate(Clone)#4/btnFunction", Ui + "PartyPanel");
		GameRun.Click(Party + "btnSetting");
		GameRun.Click(Party + "btnClosePanel");
		GameRun.Until(() => GameRun.Shown(Ui + "PartyPanel") == null, 60);
		Assert.Equal(1, PlayerPrefs.GetInt("SET_PARTY_AUTOACCEPTINVITE"));

		string printed = GameRun.Printed();
		Assert.Contains("recv 16013 FriendRecommendReq", printed);
		Assert.Contains("recv 13026 PlayerRespondInviteReq {\"agree_or_reject\":1,\"team_id\":7005}", printed);
		Assert.Contains("recv 13028 PlayerRespondPetitionReq {\"agree_or_reject\":1,\"player_id\":2006}", printed);
		Assert.Contains("recv 40010 ResponsePetitionReq {\"type\":1,\"guild_id\":9002}", printed);
		Assert.Contains("recv 40046 EnterManorReq", printed);
		Assert.DoesNotContain("recv 16001", printed);
	}

	[Fact]
	public void GuildApplyCreateNoticeUpgradeDonateLogsMembersApplicantsAndLeave()
	{
		const string Guild = Ui + "GuildPanel/";
		const string Info = Guild + "ViewCon/GuildInfo/";
		const string Button = "Map/birthPos/TopLeft1/grid/functionTemplate(Clone)#3/btnFunction";
		GameRun.ToTown(Script);
		Assert.True(GameRun.Until(() => GameRun.Shown(Ui + "Mareen") != null));
		GameRun.Capture();

		// Without a guild the Guild function button lists the server's guilds; apply to the first.
		Open(Button, Ui + "GuildApplyPanel");
		Assert.True(GameRun.Until(() => GameRun.Label(Ui + "GuildApplyPanel/guild1/txtName") == "Oak" && GameRun.Label(Ui + "GuildApplyPanel/guild2/txtName") == "Ash"));
		GameRun.Click(Ui + "GuildApplyPanel/guild1/btnApply");
		Assert.True(GameRun.Until(() => GameRun.Shown(Ui + "GuildApplyPanel/guild1/spriteApply") != null && GameRun.Shown(Ui + "GuildApplyPanel/guild1/btnApply") == null));

		// Create: an empty name is refused with the hint; a name creates the guild and opens its panel.
		GameRun.Click(Ui + "GuildApplyPanel/BtnCreate");
		GameRun.Click(Ui + "CreateGuildPanel/BtnCreate");
		Assert.True(GameRun.Until(() => GameRun.Label(Ui + "Tip/txtTips") == "Enter a guild name"));
		Assert.DoesNotContain("recv 40003", GameRun.Printed());
		GameRun.Type(Ui + "CreateGuildPanel/txtNameInput", "Pine");
		// Each asking for the guild (40001, 40012, 40013 in a row) is answered late on a busy machine,
		// and a late answer puts the old notice back or empties the members: the test goes on once
		// the server has answered the asking it has seen and the game has handled each list and details.
		int asked = Count("recv 40013"), details = 0, lists = 0, sentDetails = Count("send 40012 "), sentLists = Count("send 40001 ");
		EventListener onDetails = args => details++, onList = args => lists++;
		EventManager.instance.AddEventListener(EventManager.instance, "GET_GUILD_INFO_COMP", onDetails, false, false);
		EventManager.instance.AddEventListener(EventManager.instance, "GET_MEMBER_LIST_COMP", onList, false, false);
		System.Func<int, bool> answered = n => Count("recv 40013") >= n && Count("recv 40013") == Count("recv 40012")
			&& details == Count("send 40012 ") - sentDetails && lists == Count("send 40001 ") - sentLists;
		GameRun.Click(Ui + "CreateGuildPanel/BtnCreate");
		// (The creation asks three times: its reply, the page's showing, the guild id's change.)
		Assert.True(GameRun.Until(() => GameRun.Label(Info + "TxtName") == "Pine" && GameRun.Label(Info + "TxtMyPosition") == "Leader" && answered(asked + 3)));
		PlayerLoopHost.Frame(); // the page binds its buttons as it starts

		// The notice, then the upgrade (level 2: the fund drops to the server's 3000).
		GameRun.Type(Info + "txtContent", "Meet at dawn");
		GameRun.Click(Info + "btnModifyNotice");
		GameRun.Click(Info + "BtnLevelUp");
		GameRun.Click(Info + "nLevePlane/LevelUpGuildPanel/BtnComfirm");
		Assert.True(GameRun.Until(() => GameRun.Label(Info + "TxtLvUpDonate") == "3000"));

		// Donate coins (two left); stone wants gold the hero lacks: the hint, nothing sent.
		GameRun.Click(Guild + "BtnDonate");
		GameRun.Click(Guild + "ViewCon/DonatePanel/BtnJinbi");
		Assert.True(GameRun.Until(() => GameRun.Label(Guild + "ViewCon/DonatePanel/txtRemainCoinCount") == "剩余捐献次数：[00ff00]2"));
		GameRun.Click(Guild + "ViewCon/DonatePanel/BtnKuanShi");
		Assert.True(GameRun.Until(() => GameRun.Label(Ui + "Tip/txtTips") == "元宝不足"));
		// The shop opens on the guild's level (2: the sword at 50), more donation than the hero has:
		// the hint names it, nothing sent. The boss tab's beaten boss gives its reward (40059).
		GameRun.Click(Guild + "BtnShop");
		GameRun.Click(Guild + "ViewCon/GuildShopPanel/nTempShopBt(Clone)");
		Assert.True(GameRun.Until(() => GameRun.Label(Ui + "Tip/txtTips") == "帮贡不足"));
		GameRun.Click(Guild + "BtnBoss");
		GameRun.Click(Guild + "ViewCon/GuildBossView/gridList/1/btnGetReward");
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 40059 GuildRewardReq {\"cfg_id\":1}")));
		GameRun.Click(Guild + "BtnGuildInfo");

		// The logs; the function button leads back to the guild, then the members and leave.
		GameRun.Click(Info + "btnShowLog");
		Assert.True(GameRun.Until(() => Shows(Ui + "GuildLogPanel/ListObj", "[00ff00]Cara[-] joined the guild")));
		// From the chat, a player's menu invites Bram into the guild (the hero leads it, not full).
		Open("Map/birthPos/chatpart/btnChat", Ui + "ChatPanel");
		Assert.True(GameRun.Until(() => Shows(Ui + "ChatPanel/ListParent", "good morning")));
		PlayerLoopHost.Frame(); // the rows bind their buttons as they start
		GameRun.Click(Ui + "ChatPanel/ListParent/000/btnCheckPlayer");
		Assert.True(GameRun.Until(() => GameRun.Shown(Ui + "PlayerInteractionPanel/btnGuild") != null));
		PlayerLoopHost.Frame();
		GameRun.Click(Ui + "PlayerInteractionPanel/btnGuild");
		Assert.True(GameRun.Until(() => GameRun.Shown(Ui + "PlayerInteractionPanel") == null && Count("recv 40014 ") == 1));
		GameRun.Click(Ui + "ChatPanel/BtnClose");
		// (One press: the function is open by now, and each showing of the page asks for the guild's
		// details again, 40012, whose N-th requests the script answers.)
		asked = Count("recv 40013");
		GameRun.Click(Button);
		Assert.True(GameRun.Until(() => GameRun.Label(Info + "TxtName") == "Pine" && answered(asked + 1) && GuildManager.instance.MemberInfoList.Count == 2));
		EventManager.instance.RemoveEventListener(EventManager.instance, "GET_GUILD_INFO_COMP", onDetails);
		EventManager.instance.RemoveEventListener(EventManager.instance, "GET_MEMBER_LIST_COMP", onList);
		GameRun.Click(Info + "btnManagerMember");
		Assert.True(GameRun.Until(() => GameRun.Label(Ui + "MemberView/gridGroup/itemTemplate(Clone)#2/txtName") == "Cara"));
		// The applicants (40015, asked at the entry): Dara accepted joins the members, Gus refused; the
		// auto-accept toggle (on, as the guild's is_open_check 0 says) turned off.
		const string Apply = Ui + "MemberView/ApplyMemberView/";
		const string Row = Apply + "ItemsGrid/infoItemTemplate(Clone)";
		GameRun.Click(Ui + "MemberView/BtnApplyMember");
		Assert.True(GameRun.Until(() => GameRun.Label(Row + "/txtName") == "Dara" && GameRun.Label(Row + "#2/txtName") == "Gus"));
		GameRun.Click(Row + "/btnAccept");
		Assert.True(GameRun.Until(() => GameRun.Label(Row + "/txtName") == "Gus" && GuildManager.instance.MemberInfoList.Count == 3));
		GameRun.Click(Row + "/btnDeny");
		Assert.True(GameRun.Until(() => GameRun.Shown(Row) == null));
		GameRun.Click(Apply + "nApplyToggle");
		GameRun.Click(Apply + "BtnQuit");
		// Cara made vice leader (confirmed), refused the same position with the hint, then removed.
		const string Second = Ui + "MemberView/gridGroup/itemTemplate(Clone)#2/";
		GameRun.Click(Second + "BtnArrange");
		GameRun.Click(Ui + "MemberView/arrangeView/BtnViceLeader");
		GameRun.Click(Ui + "MemberView/Clone/ArrangeComfirmPanel/BtnOK");
		Assert.True(GameRun.Until(() => GameRun.Label(Second + "txtPosition") == "Vice leader"));
		GameRun.Click(Second + "BtnArrange");
		GameRun.Click(Ui + "MemberView/arrangeView/BtnViceLeader");
		Assert.True(GameRun.Until(() => GameRun.Label(Ui + "Tip/txtTips") == "Already Vice leader"));
		GameRun.Click(Ui + "MemberView/arrangeView/BtnQuit");
		GameRun.Click(Ui + "MemberView/Clone_Quit/QuitMemberComfirmPanel/BtnOK");
		Assert.True(GameRun.Until(() => GameRun.Label(Second + "txtName") == "Dara" && GuildManager.instance.MemberInfoList.Count == 2));
		// A second appointment's confirm shows in place again (Dara to elder); cancelled, it sends nothing.
		GameRun.Click(Second + "BtnArrange");
		GameRun.Click(Ui + "MemberView/arrangeView/BtnTeamLeader");
		Assert.True(GameRun.Until(() => GameRun.Label(Ui + "MemberView/Clone/ArrangeComfirmPanel/txtName") == "Dara"));
		GameRun.Click(Ui + "MemberView/Clone/ArrangeComfirmPanel/BtnCancel");
		// Its close (Dara to leader, with the leader's warning) hides it and sends nothing too.
		GameRun.Click(Second + "BtnArrange");
		GameRun.Click(Ui + "MemberView/arrangeView/BtnLeader");
		Assert.True(GameRun.Until(() => GameRun.Shown(Ui + "MemberView/Clone/ArrangeComfirmPanel/txtLeaderTip") != null));
		GameRun.Click(Ui + "MemberView/Clone/ArrangeComfirmPanel/BtnClose");
		Assert.True(GameRun.Until(() => GameRun.Shown(Ui + "MemberView/Clone/ArrangeComfirmPanel") == null));
		// The leader with Dara still in the guild is refused: tip 2102, nothing sent. With Dara
		// removed (the server's count 1) the leader leaves.
		GameRun.Click(Ui + "MemberView/BtnQuitGuild");
		GameRun.Click(Ui + "QuitGuildPanel/BtnOK");
		Assert.Equal("Hand over the leadership before leaving", GameRun.Label(Ui + "Tip/txtTips"));
		GameRun.Until(() => false, 20);
		Assert.DoesNotContain("recv 40004", GameRun.Printed());
		GameRun.Click(Ui + "QuitGuildPanel/BtnClose");
		GameRun.Click(Second + "BtnArrange");
		GameRun.Click(Ui + "MemberView/arrangeView/BtnQuit");
		GameRun.Click(Ui + "MemberView/Clone_Quit/QuitMemberComfirmPanel/BtnOK");
		Assert.True(GameRun.Until(() => GuildManager.instance.MemberInfoList.Count == 1 && GuildManager.instance.guildInfo.num_cur == 1));
		// The script answers no 40012 asked without a guild: the first (on entry when the last login's
		// guild id was another; else the one the creation's push makes needless) and the one after
		// leaving (the 7th, or the 8th when the entry asked).
		GameRun.Click(Ui + "MemberView/BtnQuitGuild");
		GameRun.Click(Ui + "QuitGuildPanel/BtnOK");
		Assert.True(GameRun.Until(() => PlayerManager.me.guild_id == 0 && GuildManager.instance.guildInfo == null && GameRun.Shown(Ui + "GuildApplyPanel") != null));
		UIManager.instance.CloseUIPanel("UI/Prefab/Guild/GuildApplyPanel");
		UIManager.instance.CloseUIPanel("UI/Prefab/Guild/GuildHostPanel");

		string printed = GameRun.Printed();
		Assert.Contains("recv 40000 GuildListReq {\"page\":1}", printed);
		Assert.Contains("recv 40009 GuildInvoteReq {\"gid\":9001}", printed);
		Assert.Contains("recv 40003 GuildCreateReq {\"name\":\"Pine\"}", printed);
		Assert.Contains("recv 40017 GuildNoticeChangeReq {\"notice\":\"Meet at dawn\"}", printed);
		Assert.Contains("recv 40006 GuildManageReq {\"type\":1}", printed);
		Assert.Contains("recv 40005 DonateCurrencyReq {\"type\":1,\"amount\":0}", printed);
		Assert.Equal(1, Count("recv 40005"));
		Assert.DoesNotContain("recv 40050", printed);
		Assert.Contains("recv 40011 EvenListReq", printed);
		Assert.Contains("recv 40004 GuildQuitReq", printed);
		Assert.Contains("recv 40007 MemberManageReq {\"type\":2,\"pids\":[2004]}", printed);
		Assert.Contains("recv 40007 MemberManageReq {\"type\":3,\"pids\":[2007]}", printed);
		Assert.Contains("recv 40007 MemberManageReq {\"type\":4,\"pids\":[2003]}", printed);
		Assert.Contains("recv 40007 MemberManageReq {\"type\":1,\"pids\":[2003]}", printed);
		Assert.Contains("recv 40007 MemberManageReq {\"type\":1,\"pids\":[2004]}", printed);
		Assert.Equal(5, Count("recv 40007"));
		Assert.Contains("recv 40014 PetitionPlayerReq {\"pids\":[2002]}", printed);
		Assert.Contains("recv 40057 OpenCheckReq {\"status\":1}", printed);
	}

	[Fact]
	public void APlayersMenuFromTheChatBlocksHimAndUnblocks()
	{
		const string Menu = Ui + "PlayerInteractionPanel/";
		GameRun.ToTown(Script);
		Assert.True(GameRun.Until(() => GameRun.Shown(Ui + "Mareen") != null));
		GameRun.Capture();
		Open("Map/birthPos/chatpart/btnChat", Ui + "ChatPanel");
		Assert.True(GameRun.Until(() => Shows(Ui + "ChatPanel/ListParent", "good morning")));
		PlayerLoopHost.Frame(); // the rows bind their buttons as they start
		GameRun.Click(Ui + "ChatPanel/ListParent/000/btnCheckPlayer");
		Assert.True(GameRun.Until(() => GameRun.Shown(Menu + "btnAddBlack") != null));
		PlayerLoopHost.Frame(); // the menu binds its buttons as it starts
		GameRun.Click(Menu + "btnAddBlack");
		// The server's block list (61013) names Bram: his menu offers to unblock.
		Assert.True(GameRun.Until(() => SocialManager.instance.isInBlack(2002)));
		GameRun.Click(Ui + "ChatPanel/ListParent/000/btnCheckPlayer");
		GameRun.Click(Menu + "btnRemoveBlack");
		Assert.True(GameRun.Until(() => !SocialManager.instance.isInBlack(2002)));
		Assert.Contains("recv 61012 ChatBlockReq {\"player_id\":2002}", GameRun.Printed());
		Assert.Contains("recv 61014 ChatBlockCancelReq {\"player_id\":2002}", GameRun.Printed());
		GameRun.Click(Ui + "ChatPanel/BtnClose");
	}

	[Fact]
	public void VoiceStopsAtTheMicrophoneTheEngineDoesNotHave()
	{
		const string Chat = Ui + "ChatPanel/";
		GameRun.ToTown(Script);
		Assert.True(GameRun.Until(() => GameRun.Shown(Ui + "Mareen") != null));
		GameRun.Capture();

		// Holding the microphone button: the engine stand-in lists no microphone, so the code's hint
		// shows and no recording starts (no speech to send, no sound to fetch: 61010).
		Open("Map/birthPos/chatpart/btnChat", Ui + "ChatPanel");
		GameRun.Click(Chat + "BtnMicroInput");
		Assert.True(GameRun.Until(() => GameRun.Label(Ui + "Tip/txtTips") == "No microphone found"));
		Assert.Empty(Microphone.devices);
		GameRun.Click(Chat + "BtnClose");
		Assert.DoesNotContain("recv 61010", GameRun.Printed());
		Assert.DoesNotContain("recv 61001", GameRun.Printed());
	}
}
