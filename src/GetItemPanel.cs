/*
 * Shows one item's icon, name and type description in a popup panel. _Init wires the close and get
 * buttons, and UpdateGetItemInfo fills the slot and labels from the goods config. The get button
 * opens the shop panel, passes it 1010 through updateData, then closes this panel by its prefab
 * path.
 */
using UnityEngine;
using NetProtocol;
using Config;


    public class GetItemPanel:Panel
    {
        [SerializeField]
        public UIButton btnClose;        
        [SerializeField]
		public UIButton btnGet;
		[SerializeField]
		public UILabel txtItemName;
		[SerializeField]
		public UILabel txtItemDesc;
		[SerializeField]
		public CommonItemSlot ShowSlot;

		protected override void _Init()
		{
			Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickbtnClose;
			Pool.GetComponent<UIEventListener>(btnGet).onClick = OnClickbtnGet;
		}


        void OnClickbtnClose(GameObject go)
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Backpack/GetItemPanel");
        }

        // 跳转到道具商店
        void OnClickbtnGet(GameObject go)
        {   
			Debug.LogError("OnClickbtnGet curMapID : " + MapSceneManager.curMapID);
			ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Npc/ShopPanel", true);  
			Panel panel = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Npc/ShopPanel");
			// getPanel may find no panel, and the Unity object check then skips updateData.
			if( panel )
			{
				panel.updateData(1010);
			}
			// This runs after the shop panel is shown. The close handler ignores its argument, so
			// null is passed.
			OnClickbtnClose(null);
        }

		public void UpdateGetItemInfo(int goodsId)
		{
            Debug.LogError("UpdateGetItemInfo  : " + goodsId);
			ShowSlot.UpdateSlot(goodsId,null,true);
			// Expects a goods config entry for goodsId, because both labels are read from it.
			Goodscfg goodsCfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(goodsId);
			txtItemName.text = goodsCfg.goodsName;
			txtItemDesc.text = goodsCfg.typeDes;
		}

    }
