/*
 * Serializable holder for a device key, a player name that defaults to "Player", and quick-login
 * data.
 */
using System;

[Serializable]
public class LocalData {
	public string key;
	//玩家名字
	public string PlayerName;
	//	快速登录
	public QuickLoginData quicklogindata = new QuickLoginData();
	
	public LocalData(){
		PlayerName = "Player";
	}
}
