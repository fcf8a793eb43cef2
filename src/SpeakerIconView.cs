/*
 * Shows the speaker control's count and state, refreshed when the backpack or player info changes.
 * The count is how many of item 207006 are held, or the free count from VipManager when that
 * privilege applies. Clicking toggles the check mark if either is available, otherwise it opens
 * the mall dialog for that item.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Config;
using PrireLin.Managers;
using PrireLin;
using NetProtocol;

public class SpeakerIconView : MonoBehaviour {
    public UILabel TxtSpeakerCount;
    public UILabel TxtSpeakerTips;
    public GameObject SPSpkCheck;
    public TweenScale SpkScale;
    public TweenRotation SpkRotation;
    public GameObject SPSpkFreeIcon;

    /// <summary>
    /// VIP level seen at the last player-info update; starts at 0.
    /// </summary>
    byte lastVip;
    void Start() {
        Pool.GetComponent<UIEventListener>(this).onClick = ClickSendSpeakerMsg;
        EventManager.instance.AddEventListener(EventManager.instance, "BACKPACK_UPDATE", OnBackPackChange);
        EventManager.instance.AddEventListener(EventManager.instance, "UPDATE_PLAYER_INFO", OnPlayerInfoChange);
    }

    void OnDestroy() {
        EventManager.instance.RemoveEventListener(EventManager.instance, "BACKPACK_UPDATE", OnBackPackChange);
        EventManager.instance.RemoveEventListener(EventManager.instance, "UPDATE_PLAYER_INFO", OnPlayerInfoChange);
    }

    void UpdateTipsView() {
        // The tips label shows only below VIP 4.
        TxtSpeakerTips.gameObject.SetActive(PlayerManager.me.vip < 4);
    }

    void OnPlayerInfoChange(params object[] args) {
        // Recounts only when the VIP level rises, such as from 2 to 3; a drop or no change just
        // records the new level.
        if (PlayerManager.me.vip > lastVip) {
            SetSpeakerCount();
        }
        lastVip = PlayerManager.me.vip;
    }

    void OnBackPackChange(params object[] args) {
        SetSpeakerCount();
    }

    public void SetSpeakerCount() {
        int count = ItemManager.instance.SpecifyItemCount(207006L);
        // The held count is shown only at VIP 0 or below; the free-privilege branch can overwrite
        // it.
        TxtSpeakerCount.text = PlayerManager.me.vip <= 0 ? count.ToString() : string.Empty;
        if (count > 0 || VipManager.instance.GetVipPrivilegeFreeTrumpet()) {
            SpkScale.enabled = false;
            SpkRotation.gameObject.SetActive(false);
            SPSpkCheck.SetActive(true);
            TxtSpeakerCount.color = Color.green;
            if (VipManager.instance.GetVipPrivilegeFreeTrumpet()) {
                // Free counts of 1000 or more show no number.
                if (VipManager.instance.GetFreeTrumpetCount() < 1000) {
                    TxtSpeakerCount.text = VipManager.instance.GetFreeTrumpetCount().ToString();
                } else {
                    TxtSpeakerCount.text = string.Empty;
                }
            }
        } else {
            TxtSpeakerCount.color = Color.red;
            SpkScale.enabled = true;
            SpkRotation.gameObject.SetActive(false);
        }
        SPSpkFreeIcon.gameObject.SetActive(VipManager.instance.GetVipPrivilegeFreeTrumpet());

        UpdateTipsView();
    }

    void ClickSendSpeakerMsg(GameObject go) {
        if (VipManager.instance.GetVipPrivilegeFreeTrumpet() || ItemManager.instance.SpecifyItemCount(207006L) > 0) {
            SPSpkCheck.SetActive(!SPSpkCheck.activeInHierarchy);
        } else {
            Facade.Instance.SendNotification("mall_show_dialog",
                MallDialog.Open(1, 207006));
        }
    }
}
