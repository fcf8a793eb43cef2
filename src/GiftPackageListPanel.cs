/*
 * Lists the goods of the gift package response held by ItemManager as item slots under a grid.
 * Each time the panel is enabled, SetInfo copies the response goods into GoodsList and hides every
 * pooled slot. OnEnable then reuses slots by index, creating more from the pos template only when
 * the list outgrows the pool. It fills and shows one slot per entry, then repositions the grid and
 * scroll view. Slots beyond the current list stay hidden rather than destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;
using NetProtocol;


    public class GiftPackageListPanel : Panel
    {
        [SerializeField]
        public UIButton nCloseBt;
        [SerializeField]
        public GameObject pos;
        [SerializeField]
        public UIGrid nGrid;
        [SerializeField]
        public UIScrollView nScrolView;
        /// <summary>
        /// 商品显示信息
        /// </summary>
		private List<NetProtocol.GiftTypeNumIsbind> GoodsList = new List<GiftTypeNumIsbind>();
		/// <summary>
		/// 商品显示对象列表
		/// </summary>
		private List<CommonItemSlot> GoodsCommonItemList = new List<CommonItemSlot>();

		void Start () {

            Pool.GetComponent<UIEventListener>(nCloseBt).onClick = CloseBtZ;
		
		}
		
        void CloseBtZ(GameObject go)
        {
           ManagerTemplate<UIManager>.instance.CloseUIPanel(this);
        }





        void OnEnable()
        {

            SetInfo();
            if (GoodsList.Count >= 0)
            {
                for (int i = 0; i < GoodsList.Count; i++)
                {
                    CommonItemSlot itemSlot ;
                    // Example: with 3 pooled slots and 5 goods, indices 3 and 4 create new slots.
                    // With 2 goods, slots 0 and 1 are reused and slot 2 stays hidden by SetInfo.
                    if (i >= GoodsCommonItemList.Count)
                    {
                        itemSlot = ManagerTemplate<UIManager>.instance.createItemSlot(pos, UIManager.ObjectType.OT_ITEM);
                        // New slots copy the template's local position and scale, then move under
                        // its parent so the grid lays them out with the others.
                        itemSlot.gameObject.transform.localPosition = pos.transform.localPosition;
                        itemSlot.gameObject.transform.localScale = pos.transform.localScale;
                        itemSlot.gameObject.transform.parent = pos.transform.parent;
                        GoodsCommonItemList.Add(itemSlot);
                    }
                    else
                    {
                        itemSlot = GoodsCommonItemList[i];
                    }
                    itemSlot.UpdateSlotWithNum(GoodsList[i].type, Vector3.zero, GoodsList[i].num, null, true);
                    itemSlot.txtItemName.gameObject.SetActive(true);
                    itemSlot.txtItemName.text = itemSlot.txtItemName.SetLabFormat(5, ManagerTemplate<ItemManager>.instance.GetGoodsCfg(GoodsList[i].type).goodsName);
                    itemSlot.border.gameObject.SetActive(true);
                    itemSlot.gameObject.SetActive(true);
                }
            }
            // Runs after all slots are active, so the grid places the visible ones and the scroll
            // view snaps back to the start.
            nGrid.Reposition();
            nScrolView.ResetPosition();
        }
		/// <summary>
		/// 设置信息
		/// </summary>
		private void SetInfo()
		{
            GoodsList.Clear();
            if (ManagerTemplate<ItemManager>.instance._nGiftGoodsPackageResp != null)
            {
                foreach (GiftTypeNumIsbind hsh in ManagerTemplate<ItemManager>.instance._nGiftGoodsPackageResp.goods)
                {
                    GoodsList.Add(hsh);
                }
            }
            // Hiding every pooled slot first keeps slots left over from a longer earlier list from
            // showing.
            foreach (CommonItemSlot itemSlot in GoodsCommonItemList)
            {
                itemSlot.gameObject.SetActive(false);
            }
		} 

    }
