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

	static string Label(string path)
	{
		GameObject go = GameRun.Shown(path);
		return go == null ? null : go.GetComponent<UILabel>().text;
	}

	/// Whether a label under path (shown) ends with the text.
	static bool Shows(string path, string text)
	{
		GameObject go = GameRun.Shown(path);
		return go != null && go.GetComponentsInChildren<UILabel>().Any(l => l.text.EndsWith(text));
	}

	static int Count(string pattern)
	{
		return Regex.Matches(GameRun.Printed(), pattern).Count;
	}

	[Fact]
	public void ATipByIdShowsItsRowsTextAndTheServersNoticeScrolls()
	{
		GameRun.ToTown(Script);
		GameRun.Capture();

		// The map entry's notice (tip 3907, a scrolling one) names its player from the reply.
		Assert.True(GameRun.Until(() => Label(Ui + "Mareen/textLabel") == "Bram reached level 2"));
		Assert.NotNull(GameRun.Shown(Ui + "Mareen/btnBlessing"));

		// Using a potion: the server's use reply raises tip 325 with the goods' name.
		ItemManager.UseItem(5001, 1);
		Assert.True(GameRun.Until(() => Label(Ui + "Tip/txtTips") == "Used potion"));
		Assert.Contains("recv 15550 GoodsUseGoodsReq {\"id\":5001,\"num\":1}", GameRun.Printed());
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
		GameRun.Click("Map/birthPos/chatpart/btnChat");
		Assert.True(GameRun.Until(() => Shows(Chat + "ListParent", "who goes to the mines")));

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
		Assert.NotNull(GameRun.Shown(Chat + "SpeakerIcon/SPSpkCheck"));
		GameRun.Type(Chat + "InputMsg", "selling a sword");
		GameRun.Click(Chat + "BtnSend");
		Assert.True(GameRun.Until(() => Count("recv 61001 ChatReq") == 2));
		Assert.Equal(1, Count("recv 61001 ChatReq \\{\"horn_type\":1,[^\\n]*\"chat_type\":10,[^\\n]*\"selling a sword\""));
		GameRun.Click(Chat + "BtnClose");
	}

	[Fact]
	public void FriendsLookForAddBlessDeleteAndTheInviteCode()
	{
		const string S = Ui + "SocialPanel/";
		GameRun.ToTown(Script);
		Assert.True(GameRun.Until(() => GameRun.Shown(Ui + "Mareen") != null));
		GameRun.Capture();

		// The Social function button opens the panel; looking for a name lists the server's finds.
		GameRun.Click("Map/birthPos/TopLeft1/grid/functionTemplate(Clone)#2/btnFunction");
		GameRun.Type(S + "SearchKeyWords", "Bram");
		GameRun.Click(S + "addFriendPlane/btnLookFor");
		Assert.True(GameRun.Until(() => Shows(S + "recommedDrogPanelObj", "Bram[-]") && Shows(S + "recommedDrogPanelObj", "Cara[-]")));
		GameRun.Click(S + "recommedDrogPanelObj/recommedDrogBTTemplet(Clone)/btAddFriend");
		Assert.True(GameRun.Until(() => !Shows(S + "recommedDrogPanelObj", "Bram[-]")));

		// The friend list (friends and enemies from one reply): bless the friend, delete the enemy.
		GameRun.Click(S + "btnFriendList");
		Assert.True(GameRun.Until(() => Shows(S + "drogPanelObj", "Bram")));
		GameRun.Click(S + "drogPanelObj/drogBTTemplet(Clone)/nBlessingBtn");
		GameRun.Click(S + "btnEnermyList");
		Assert.True(GameRun.Until(() => Shows(S + "drogPanelObj", "Eve")));
		GameRun.Click(S + "drogPanelObj/drogBTTemplet(Clone)/btnCheckPlayer");
		GameRun.Click(S + "clickEnemyPanel/btnDelete");
		Assert.True(GameRun.Until(() => !Shows(S + "drogPanelObj", "Eve")));

		// The invite code from the server; a code that is no number is refused with a hint.
		GameRun.Click(S + "btnInviteCode");
		Assert.True(GameRun.Until(() => GameRun.Shown(S + "inviteCodePanelObj/myInviteCode").GetComponent<UIInput>().value == "1001"));
		GameRun.Type(S + "inviteCodePanelObj/friendInviteCode", "abc");
		GameRun.Click(S + "inviteCodePanelObj/btnSubmitInviteCode");
		Assert.True(GameRun.Until(() => Label(Ui + "Tip/txtTips") == "输入有误！"));
		GameRun.Click(S + "btnClosePanel");

		string printed = GameRun.Printed();
		Assert.Contains("recv 16000 FriendFindReq {\"name\":\"Bram\"}", printed);
		Assert.Contains("recv 16001 FriendAddReq {\"ids\":[2002]}", printed);
		Assert.Contains("recv 16002 FriendSelectReq", printed);
		Assert.Contains("recv 16015 BlessingReq {\"friend_player_id\":2002}", printed);
		Assert.Contains("recv 16004 FriendDelReq {\"id\":2005}", printed);
		Assert.Contains("recv 16020 InviteInfoReq", printed);
		Assert.DoesNotContain("recv 16021", printed);
	}
}
