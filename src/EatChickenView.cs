/*
 * Shows the fixed details of the meal reward activity with one reward slot, and sends a reward
 * request when the player claims it.
 */
using UnityEngine;
using PrireLin.Managers;
using Config;

public class EatChickenView : UIViewBase
{
    public UIButton nEat;
    public UILabel nLV;
    public UILabel nTime;
    public UILabel nContent;
    public GameObject nTempTrasPos;
    public GameObject nTipsPos;
    CommonItemSlot mTrasCommonItemSlot;


    private int _index = 0;


    public void SetInfo(bool CanEat)
    {
        // _index makes only the first call build the slot and set the button. Later calls leave
        // everything unchanged, including nEat.isEnabled.
        if (_index == 0)
        {
            nLV.text = "[20ff00]无限制[-]";
            nTime.text = "[20ff00]12:00-14:00  , 18:00-20:00[-]";
            nContent.text = "活动开启后，领取即可获得体力值奖励";

            nEat.isEnabled = CanEat;

            Vector3 mTrasPos = nTempTrasPos.transform.localPosition;
            var comm = ManagerTemplate<UIManager>.instance.createItemSlot(nTempTrasPos, UIManager.ObjectType.OT_ITEM);
            comm.gameObject.transform.localPosition = mTrasPos;
            mTrasCommonItemSlot = comm;
            mTrasCommonItemSlot.UpdateSlotWithNum(299997L, nTipsPos.transform.localPosition + Vector3.left * 100, -1, mTrasCommonItemSlot.txtItemName);
            mTrasCommonItemSlot.gameObject.SetActive(true);

            _index++;

            ManagerTemplate<DungeonManager>.instance.is_HHSY_Click = true;
            ManagerTemplate<DungeonManager>.instance.UpdateShineFor_RiChang();
        }
    }
    public void eat()
    {
        ((PureMVC.Patterns.Facade)(PureMVC.Patterns.Facade.Instance)).SendNotification(RewardCommand.NAME, null, "REWARD_EATFOOD");
        // The button is disabled right after the REWARD_EATFOOD notification is sent, without
        // waiting for any reply.
        nEat.isEnabled = false;
    }
}
