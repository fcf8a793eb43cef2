using UnityEngine;
using NetProtocol;
using PrireLin.Managers;

/// <summary>
/// The revive prompt shown after the hero dies (HeroDeadAction): it names the killer, and its
/// button asks the server to revive the hero (relive type 2, as the other relive callers send).
/// </summary>
public class ReviveView : Panel
{
    public UILabel nKillName;
    public UIButton nReviveBt;

    void Start()
    {
        Pool.GetComponent<UIEventListener>(nReviveBt).onClick = OnRevive;
    }

    public void setKillName(string killName)
    {
        nKillName.text = killName;
    }

    void OnRevive(GameObject go)
    {
        PlayerReliveReq req = new PlayerReliveReq();
        req.relive_type = 2;
        ProtocolManager.instance.SendMessage(13041, req);
        UIManager.me.CloseUIPanel(this);
    }
}
