/*
 * Runs the guild-creation panel. Each time it is enabled, it colours the level, bound-coin and
 * item requirements red when unmet and green when met. On create, it trims and checks the typed
 * name and the same three requirements, then sends CREATE_GUILD with the name and returns itself
 * to the pool.
 */
using PrireLin.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using StructAttribute;
using UnityEngine;

public class CreatGuildView : PrireLin.GUI.Panel
{
	public UILabel txtGuildName;
    /// <summary>
    /// 等级限制
    /// </summary>
    public UILabel txtGuildLvLimit;

    /// <summary>
    /// 金币限制
    /// </summary>
    public UILabel txtGuildCoinLimit;
    /// <summary>
    /// 物品限制
    /// </summary>
    public UILabel txtGuildItemLimit;
	public UIInput txtNameInput;
	public UIButton BtnClose;
	public UIButton BtnCreate;
    private string DefaultName;

	// Use this for initialization
	void Awake ()
    {
        Pool.GetComponent<UIEventListener>(this.BtnClose).onClick = OnClickClose;
        Pool.GetComponent<UIEventListener>(this.BtnCreate).onClick = OnClickCreate;

        // The label's text at load is kept as the placeholder, so a name left untouched is
        // rejected on create.
        DefaultName = txtGuildName.text;
	}

    private void OnEnable()
    {
        // Only the colour differs between the branches; the text is the same either way.
        if (PlayerManager.me.lv < 20)
        {
            txtGuildLvLimit.text = "20级";
            txtGuildLvLimit.color = Color.red;
        }
        else
        {
            txtGuildLvLimit.text = "20级";
            txtGuildLvLimit.color = Color.green;
        }

        if (PlayerManager.PlayerVO.bindCoin < 1000000)
        {
            txtGuildCoinLimit.text = "100W绑定金币";
            txtGuildCoinLimit.color = Color.red;
        }
        else
        {
            txtGuildCoinLimit.text = "100W绑定金币";
            txtGuildCoinLimit.color = Color.green;
        }

        if (ManagerTemplate<ItemManager>.instance.SpecifyItemCount(207005) <= 0)
        {
            txtGuildItemLimit.text = "玛雅号角";
            txtGuildItemLimit.color = Color.red;
        }
        else
        {
            txtGuildItemLimit.text = "玛雅号角";
            txtGuildItemLimit.color = Color.green;
        }
    }

	void OnClickCreate(UnityEngine.GameObject go)
    {
        txtGuildName.text = txtGuildName.text.Trim();
        // The checks run in order and stop at the first failure, each with its own tip; for
        // example "  A " trims to "A", length 1, and fails here.
        if (txtGuildName.text == DefaultName || txtGuildName.text.Length < 2)
        {
            TipsManager.ShowOTTip("creat_guild_less_name");
            return;
        }

        if (txtGuildName.text.Length < 2)
        {
            TipsManager.ShowOTTip("guild_less_name_len");
            return;
        }

        // A name rejected by IsPeopleWord is refused before any requirement is checked.
        if (!SpecialManager.instance.IsPeopleWord(txtGuildName.text))
        {
            TipsManager.ShowOTTip("guild_name_special_word");
            return;
        }

        if (PlayerManager.me.lv < 20)
        {
            TipsManager.ShowOTTip("creat_guild_less_lv");
            return;
        }
        // The coin threshold is 1000000 bound coins, the same requirement that OnEnable colours.
        if (PlayerManager.PlayerVO.bindCoin < 1000000)
        {
            TipsManager.ShowOTTip("creat_guild_less_coin");
            return;
        }
        if (ManagerTemplate<ItemManager>.instance.SpecifyItem(207005).Count <= 0)
        {
            TipsManager.ShowOTTip("creat_guild_less_item");
            return;
        }
        Facade.Instance.SendNotification(GuildCommand.NAME, txtGuildName.text, GuildNotes.CREATE_GUILD);
        // The panel closes right after sending, without waiting for the creation reply.
        OnClickClose(null);
	}

	void OnClickClose(UnityEngine.GameObject go)
    {
        // The panel goes back to the pool rather than being destroyed.
        Pool.Recycle(gameObject);
        
    }
}
