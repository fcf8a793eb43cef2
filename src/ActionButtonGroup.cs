/*
 * Drives the combat HUD buttons: skill slots, auto attack, step walk, blessing, honor, auto-pick
 * and a quick-use potion slot. Start wires each button to a handler through UIEventListener. Other
 * code pushes state in through public methods such as UpdateBlessingCount, UpdateUsePotion,
 * CheckUsePotion and OnAutoATKStateChange. Attack input leaves as a USER_INPUT_ATK event on
 * FightManager, with 0 for step walk and the slot index plus one for skills. The potion slot keeps
 * a selected item config id saved in SettingManager, a use cooldown driven by Invoke, and a hold
 * timer that opens the potion storage.
 */
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using System.Collections.Generic;
using PrireLin.Managers;
using UnityEngine;

public class ActionButtonGroup : MonoBehaviour
{
    public UIButton btnAutoATK;
	public UIButton btnBlessing;
    public GameObject AutoPickGroup;
    public UIButton btnAutoPick;
    public UIButton btnFakeAutoPick;
    public UISpriteAnimation cdEffectAutopick;
    public UIButton btnHonor;
    public UIButton btnPotion;
    public UIButton btnClosePotionStorage;
    public UIItemStorage PotionStorage;
    public GameObject potionStorage;
    /// <summary>
    /// Seconds the potion button has been held; PressTimeGrow adds one per tick and release resets
    /// it to 0.
    /// </summary>
    private float deltaTime;
    public UISprite spPotion;
    public UILabel txtPotionNum;
    public GameObject potionOperationHint;
    public GameObject potionCDAni;
    private InvGameItem mCurrentPotion;
    /// <summary>
    /// Config id of the selected quick-use potion; 0 means none is selected, which makes
    /// OnClickbtnPotion do nothing.
    /// </summary>
    private long mCurrentPotionCfgID;
    public UISpriteAnimation spAniButton0;
    public UIButton btnStepWalk;
    /// <summary>
    /// True while PrepareEquip has swapped empty skill slots to the JN_BT_3 sprite.
    /// </summary>
    private bool isPrepareEquip = false;
    public GameObject ButtonEffectPanel;
    public GameObject ButtonEffect;
    private int playervip = -1;
    /// <summary>
    /// Potion cooldown flag, cleared on use and set again by ReactivePotionUse.
    /// </summary>
    private bool isPotionCanUse = true;

    /// <summary>
    /// Skill buttons in slot order; a button's list index plus one is the skill number sent with
    /// USER_INPUT_ATK.
    /// </summary>
    public List<UIButton> btnSkillList = new List<UIButton>();
    public List<UISprite> iconSkillList = new List<UISprite>();

    void Start()
    {
        BindButtonFunc();
        spPotion.spriteName = string.Empty;
        cdEffectAutopick.OnAniFinished = OnAutoPickCDAniFinish;
        spAniButton0.OnAniFinished = OnButton0AniFinish;
        // Restores the saved potion selection, but the icon and count are drawn only once
        // CheckUsePotion or UpdateUsePotion runs.
        mCurrentPotionCfgID = SettingManager.instance.uisettingData.PotionID;
        Pool.GetComponent<UIEventListener>(btnStepWalk).onClick = OnClickbtnStepWalk;
        Pool.GetComponent<UIEventListener>(btnAutoPick).onClick = OnClickbtnAutoPick;
        Pool.GetComponent<UIEventListener>(btnFakeAutoPick).onClick = OnClickbtnFakeAutoPick;

        Pool.GetComponent<UIEventListener>(btnHonor).onClick = OnClickbtnHonor;
        Pool.GetComponent<UIEventListener>(btnPotion).onClick = OnClickbtnPotion;
        Pool.GetComponent<UIEventListener>(btnPotion).onPress = OnPressbtnPotion;
        Pool.GetComponent<UIEventListener>(btnClosePotionStorage).onClick = OnClickbtnClosePotionStorage;
		Pool.GetComponent<UIEventListener>(btnBlessing).onClick = OnClickbtnBlessing;

        CheckAutoPick();
        
    }

    /// <summary>
    /// Hides both auto-pick buttons unconditionally; nothing in this class shows them again.
    /// </summary>
    public void CheckAutoPick()
    {
        btnAutoPick.gameObject.SetActive(false);
        btnFakeAutoPick.gameObject.SetActive(false);
    }
    void OnClickbtnBlessing(GameObject go)
    {
		// Blesses every friend through SocialManager and hides the button until
		// UpdateBlessingCount shows it again with a new count.
		ManagerTemplate<SocialManager>.instance.BlessingAllFriends();
		btnBlessing.gameObject.SetActive (false);
    }

	/// <summary>
    /// 好友祝福数量
	/// </summary>
    public void UpdateBlessingCount(int count)
    {
		if (!btnBlessing.gameObject.activeInHierarchy)
		{
			btnBlessing.gameObject.SetActive(true);
		}
		btnBlessing.SetButtonLabel(count.ToString (), true);
    }
    void OnClickbtnAutoPick(GameObject go)
    {
		ManagerTemplate<MapItemManager>.instance.PickItems(false);
    }

    void OnAutoPickCDAniFinish()
    {
        cdEffectAutopick.gameObject.SetActive(false);
    }

    void OnButton0AniFinish()
    {
        spAniButton0.gameObject.SetActive(false);
    }

    void OnClickbtnFakeAutoPick(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Vip/VipPanel");
    }

    void OnClickbtnHonor(GameObject go)
    {
        // Function id 22 gates the panel; when it is not open yet, the tip text comes from the
        // function config with that open index.
        if (ManagerTemplate<PlayerManager>.instance.CheckOwnFunction(22))
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Lucky/MainPanel");
        }
        else
        {
            Config.FuncCfg openCfg = ManagerTemplate<UIManager>.instance.GetFuncCfgWithOpenIndex(22);
            TipsManager.ShowTip(openCfg.openHint);
        }
        
    }

    void OnClickbtnStepWalk(GameObject go)
    {
        // The step-walk input, skill number 0, is sent only while auto attack is off; the button
        // effect plays either way.
        if (!FightManager.ENABLE_AUTO_ATK)
		{
            EventManager.instance.DispatchEvent(ManagerTemplate<FightManager>.instance, "USER_INPUT_ATK", 0);
		}
        PlayButtonEffect();
    }

    public void PlayButtonEffect()
    {
        // The effect objects are switched off here and back on through Invoke, so an effect that
        // is already showing goes through a disable and re-enable instead of being left as it is.
        ButtonEffectPanel.SetActive(false);
        ButtonEffect.SetActive(false);
        Invoke("DelayPlayButtonEffect", 0f);
    }

    public void DelayPlayButtonEffect() 
    {
        ButtonEffectPanel.SetActive(true);
        ButtonEffect.SetActive(true);
    }

    void OnClickbtnClosePotionStorage(GameObject go)
    {
        potionStorage.SetActive(false);
    }

    void OnClickbtnPotion(GameObject go)
    {
        // Taps are ignored with no potion selected or during the cooldown. The cooldown and CD
        // animation start before the inventory check, so they run even when no potion is left.
        if (mCurrentPotionCfgID != 0 && isPotionCanUse)
        {
            btnPotion.isEnabled = false;
            isPotionCanUse = false;
            Invoke("ReactivePotionUse", 3.1f);
            NGUITools.AddChild(btnPotion.gameObject, potionCDAni, true);
            // SpecifyItem returns the stacks with this config id; one unit is used from the first
            // stack.
            List<InvGameItem> li = ManagerTemplate<ItemManager>.instance.SpecifyItem(mCurrentPotionCfgID);

            if (li.Count > 0)
            {
                ItemManager.UseItem(li[0].miteminfo.id, 1);
            }
            else
            {
                // With no stack left the selection is cleared and potionOperationHint shown, so
                // later taps do nothing until UpdateUsePotion picks a potion.
                mCurrentPotionCfgID = 0;
                spPotion.spriteName = string.Empty;
                potionOperationHint.SetActive(true);
            }
        }
    }

    void ReactivePotionUse()
    {
        isPotionCanUse = true;
        btnPotion.isEnabled = true;
    }

    /// <summary>
    /// Reselecting the current potion does nothing. A new choice sets the icon, closes the storage,
    /// hides the hint, shows the total of all its stacks and saves the id; for example, stacks of
    /// 20 and 5 show 25.
    /// </summary>
    public void UpdateUsePotion(InvGameItem potion)
    {
        if (mCurrentPotionCfgID != potion.itemcfg.id)
        {
            mCurrentPotionCfgID = potion.itemcfg.id;
            ManagerTemplate<AniResManager>.instance.SetItemIcon(spPotion, potion.itemcfg.icon);
            potionStorage.SetActive(false);
            potionOperationHint.SetActive(false);

            List<InvGameItem> li = ManagerTemplate<ItemManager>.instance.SpecifyItem(mCurrentPotionCfgID);
            int count = 0;
            foreach (var item in li)
            {
                count += item.total;
            }
            this.txtPotionNum.text = count.ToString();

            SettingManager.instance.uisettingData.PotionID = (int)mCurrentPotionCfgID;
        }
    }
    /// <summary>
    /// Re-syncs the slot with the inventory: with no stack left it clears the selection, icon and
    /// count text, otherwise it redraws the summed total and the icon.
    /// </summary>
    public void CheckUsePotion()
    {

        if (mCurrentPotionCfgID != 0)
        {
            List<InvGameItem> li = ManagerTemplate<ItemManager>.instance.SpecifyItem(mCurrentPotionCfgID);
            if (li.Count == 0)
            {
                mCurrentPotionCfgID = 0;
                this.spPotion.spriteName = string.Empty;
                this.txtPotionNum.text = string.Empty;
                potionOperationHint.SetActive(true);
            }
            else
            {
                int count = 0;
                foreach (var item in li)
                {
                    count += item.total;
                }
                this.txtPotionNum.text = count.ToString();

                // A temporary InvGameItem is built only to read the icon from its item config.
                InvGameItem ig = new InvGameItem(mCurrentPotionCfgID, 0, 0);
                ManagerTemplate<AniResManager>.instance.SetItemIcon(spPotion, ig.itemcfg.icon);
                potionOperationHint.SetActive(false);
            }
        }
    }

    void OnPressbtnPotion(GameObject go, bool state)
    {
        // Pressing hides the storage and starts PressTimeGrow at once and then every second.
        if (state)
        {
            potionStorage.SetActive(false);
            InvokeRepeating("PressTimeGrow", 0, 1);
        }
        else
        {
            // CancelInvoke with no name cancels every pending Invoke on this component, including
            // a queued ReactivePotionUse, so the cooldown is ended here by a direct call.
            ReactivePotionUse();
            CancelInvoke();
            deltaTime = 0;
        }
    }

    /// <summary>
    /// The first tick runs at press time, so deltaTime reaches 1, 2 and 3 at 0, 1 and 2 seconds;
    /// the storage opens on the third tick and the notification repeats each second until release.
    /// </summary>
    void PressTimeGrow()
    {
        deltaTime = deltaTime + 1;
        if (deltaTime > 2)
        {
            potionStorage.SetActive(true);
            Facade.Instance.SendNotification("TOWN_OPEN_POTION_STORAGE");
        }
    }

    // refresh AutoATKBtn
    public void OnAutoATKStateChange()
    {
        // While the player is moving the toggle is left as it is; otherwise it mirrors
        // FightManager.ENABLE_AUTO_ATK.
        if (ManagerTemplate<PlayerInputManager>.instance.IsPlayerMoving())
        {
            return;
        }
        btnAutoATK.GetComponent<UIToggle>().value = FightManager.ENABLE_AUTO_ATK;
    }
    /// <summary>
    /// Slot i takes the icon of skill config i + 1, converted to text as the sprite name.
    /// </summary>
    public void refresicon()
    {

        for (int i = 0; i < iconSkillList.Count; i++)
        {
            iconSkillList[i].spriteName = ManagerTemplate<SkillManager>.instance.GetSetSkillCfg(i + 1).icon.ToString();
        }
    }
    /// <summary>
    /// The first call swaps each slot showing sprite "0" to "JN_BT_3"; the second call swaps them
    /// back and opens the skill panel.
    /// </summary>
    public void PrepareEquip()
    {
        if (!isPrepareEquip)
        {
            isPrepareEquip = true;
            foreach (var uiSprite in iconSkillList)
            {
                if (uiSprite.spriteName == "0")
                {
                    uiSprite.spriteName = "JN_BT_3";
                }
            }
        }
        else
        {
            isPrepareEquip = false;
            foreach (var uiSprite in iconSkillList)
            {
                if (uiSprite.spriteName == "JN_BT_3")
                {
                    uiSprite.spriteName = "0";
                }
            }
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/SkillNew/SkillPanel_new");
        }
    }
    /// <summary>
    /// Clears the preparation state like the second PrepareEquip call, but without opening the
    /// skill panel.
    /// </summary>
    public void ResetPrepareEquip()
    {
        isPrepareEquip = false;
        foreach (var uiSprite in iconSkillList)
        {
            if (uiSprite.spriteName == "JN_BT_3")
            {
                uiSprite.spriteName = "0";
            }
        }
    }

    #region funs


    void BindButtonFunc()
    {
        btnSkillList.ForEach((UIButton btn) =>
        {
            // Uses += so the handler is added to the existing onClick delegate, unlike the =
            // assignments used for the other buttons.
            Pool.GetComponent<UIEventListener>(btn).onClick += OnClickbtnSkill;
        });
        Pool.GetComponent<UIEventListener>(btnAutoATK).onClick = OnClickbtnAutoATK;
    }

    void OnClickbtnSkill(GameObject go)
    {
        // Matches the clicked GameObject back to its slot; FindIndex gives -1 for an unknown
        // sender, which the range check drops.
        int index = btnSkillList.FindIndex((UIButton btn) => { return btn.gameObject == go; });
        if (index >= 0 && index < btnSkillList.Count)
        {
            EventManager.instance.DispatchEvent(ManagerTemplate<FightManager>.instance, "USER_INPUT_ATK", index + 1);
        }
    }

    void OnClickbtnAutoATK(GameObject go)
    {
        // Auto attack cannot be switched while moving: the toggle is forced off and nothing else
        // changes.
        if (ManagerTemplate<PlayerInputManager>.instance.IsPlayerMoving())
        {
            btnAutoATK.GetComponent<UIToggle>().value = false;
            return;
        }
        // Before toggling, the current target and the active task id are cleared.
        ManagerTemplate<FightManager>.instance.cleanCurTarget();
        ManagerTemplate<TaskManager>.instance.ActiveTaskID = 0;
        if (FightManager.ENABLE_AUTO_ATK)
            FightManager.CleanAutoATKState();
        else
            FightManager.SetAutoATKState();
    }

    #endregion
}
