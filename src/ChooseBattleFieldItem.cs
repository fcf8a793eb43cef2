/// <summary>
/// Shows one battle-field entry's icon, name, level requirement and description from the config
/// passed to SetInfo. Its start button sends a cross-server registration request through the
/// PureMVC facade under the "START_BATTLE_REQ" type, carrying that config's battleType as a short.
/// </summary>
public class ChooseBattleFieldItem : UnityEngine.MonoBehaviour {

	public UISprite nICOsp;
	public UIButton nStartLineBt;
	public UILabel nBattleNametxt;
    public UILabel nLevelDestxt;
    public UILabel nBattleDestxt;
	private Config.CrossServiceBattleConfig cfginfo;
	// Use this for initialization
	void Start () {
		Pool.GetComponent<UIEventListener>(nStartLineBt).onClick = StartLinReq;
	}
	
	private void StartLinReq(UnityEngine.GameObject go)
    {
        NetProtocol.CrossFightRegisterReq _msg = new NetProtocol.CrossFightRegisterReq();
        _msg.id = (short)cfginfo.battleType;
        PureMVC.Patterns.Facade.Instance.SendNotification(CrossServiceBatlleCommand.NAME, _msg, "START_BATTLE_REQ");
    }

	public void SetInfo(Config.CrossServiceBattleConfig cfg)
	{
		// SetInfo has to run before a click, because the click reads cfginfo. A null config clears
		// cfginfo but leaves the previous icon and texts on screen.
		cfginfo = cfg;
		if (cfginfo != null) {
            nICOsp.spriteName = cfg.ico;
			nBattleNametxt.text = cfg.battleName;
            nLevelDestxt.text = cfg.needDes;
            nBattleDestxt.text = cfg.battleDes;
        }
	}
}
