/*
 * Connects the craft feature to the server. The request methods send a message body under a
 * protocol id through ProtocolManager, and the listeners added in OnRegister turn replies into
 * CraftNotes notifications or tips. Each handler returns early when args[0], the error code, is
 * nonzero, then casts args[1] to the reply type. OnRemove drops the same id and handler pairs, so
 * a listener added in one must also be removed in the other. Replies to 15554, 15555, 15570 and
 * 15573 to 15575 get no listener here.
 */
using PureMVC.Patterns;
using PrireLin.Managers;
using System.Collections.Generic;
using NetProtocol;

public class CraftProxy : Proxy {
    /// <summary>
    /// Hides the base NAME; the constructor registers the proxy under it and CraftModule removes
    /// the proxy by it.
    /// </summary>
    public new static string NAME = "CraftProxy";

    public CraftProxy() : base(NAME) {}

    #region event from netmsg
    public override void OnRegister()
    {
        ProtocolManager.instance.AddProtocolListener(15558, _OnMergeResp);
        ProtocolManager.instance.AddProtocolListener(15557, _OnAutoMergeResp);

        ProtocolManager.instance.AddProtocolListener(15800, _OnGetDecomposeResp);
        // 15800 and 15802 share one handler, so replies to both the decompose and the fetch-result
        // requests are read as GoodsDecomposeResp.
        ProtocolManager.instance.AddProtocolListener(15802, _OnGetDecomposeResp);
        ProtocolManager.instance.AddProtocolListener(15801, _OnCheckDecomposeStorageResp);
        ProtocolManager.instance.AddProtocolListener(15810, _OnDecomposeListUpdateResp);

        ProtocolManager.instance.AddProtocolListener(15804, _OnEvolutionGoodsResp);
        ProtocolManager.instance.AddProtocolListener(15805, _OnGradualeGoodsResp);
    }

    public override void OnRemove()
    {
        ProtocolManager.instance.RemoveProtocolListener(15558, _OnMergeResp);
        ProtocolManager.instance.RemoveProtocolListener(15557, _OnAutoMergeResp);

        ProtocolManager.instance.RemoveProtocolListener(15800, _OnGetDecomposeResp);
        ProtocolManager.instance.RemoveProtocolListener(15802, _OnGetDecomposeResp);
        ProtocolManager.instance.RemoveProtocolListener(15801, _OnCheckDecomposeStorageResp);
        ProtocolManager.instance.RemoveProtocolListener(15810, _OnDecomposeListUpdateResp);

        ProtocolManager.instance.RemoveProtocolListener(15804, _OnEvolutionGoodsResp);
        ProtocolManager.instance.RemoveProtocolListener(15805, _OnGradualeGoodsResp);
    }


	private void _OnEvolutionGoodsResp(params object [] args)
	{
		int errcode = (int)args[0];
		if(errcode != 0) return;

		DaltaVo.Log ("------ _OnEvolutionGoodsResp ------");
		GoodsEvolutionGoodsResp msg = args[1] as GoodsEvolutionGoodsResp;
		// Only result 0 is announced; other results pass silently.
		if(msg.result == 0){
			SendNotification(CraftNotes.CRAFT_EVOLUTON_DONE);
		}
	}

    private void _OnGradualeGoodsResp(params object [] args)
    {
        int errcode = (int)args[0];
        if(errcode != 0) return;
        
        DaltaVo.Log ("------ _OnGradualeGoodsResp ------");
        GoodsGradualeGoodsResp msg = args[1] as GoodsGradualeGoodsResp;
        if(msg.result == 0){
            SendNotification(CraftNotes.CRAFT_GRADUALE_DONE);
        }
    }

    private void _OnMergeResp(params object [] args)
    {
        int errcode = (int)args[0];

        if(errcode != 0) return;
        GoodsComposeGoodsResp data = args[1] as GoodsComposeGoodsResp;
        // Tip 218 appears only for status 1, but CRAFT_MERGE_DONE is sent for every reply with a
        // zero error code, whatever the status.
        if(data.status == 1) TipsManager.ShowTip(218);//顯示「合成成功」

        SendNotification(CraftNotes.CRAFT_MERGE_DONE);
    }

    private void _OnAutoMergeResp(params object [] args)
    {
        int errcode = (int)args[0];

        if(errcode != 0) return;
        GoodsComposeGoodsAutoResp data = args[1] as GoodsComposeGoodsAutoResp;
        // Here the tip depends on a nonzero num, while CRAFT_MERGE_DONE again goes out for any
        // reply with a zero error code.
        if(data.num != 0) TipsManager.ShowTip(218);//顯示「合成成功」

        SendNotification(CraftNotes.CRAFT_MERGE_DONE);
    }

    private void _OnDecomposeResp(params object [] args)
    {
        int errcode = (int)args[0];
        if(errcode != 0) return;

        GoodsDecomposeResp data = args[1] as GoodsDecomposeResp;
        if(data.status == 1)
        {
        }
    }

    private void _OnGetDecomposeResp(params object [] args)
    {
        int errcode = (int)args[0];
        if(errcode != 0) return;
        
        GoodsDecomposeResp data = args[1] as GoodsDecomposeResp;
        //同意了分解结果则清除 preview 中的数据
        if(data.status == 1)
        { 
            // Status 1 clears the preview storage and then sends BACKPACK_SELL_ITEMS_SUCCESS, a
            // literal name outside CraftNotes; other statuses send nothing.
            SendNotification(CraftNotes.CRAFT_CLEAR_PREVIEW_STORAGE);
            SendNotification("BACKPACK_SELL_ITEMS_SUCCESS");
        }
    }
    
    /// <summary>
    /// 收到判断分解结果物品放入那个背包时响应
    /// </summary>
    private void _OnCheckDecomposeStorageResp(params object [] args)
    {
        int errcode = (int)args[0];
        if(errcode != 0) return;
        
        //显示分解进行完毕面板并刷新 
        GoodsDecomposeSelectResp data = args[1] as GoodsDecomposeSelectResp;
        // The list is copied so the notification body is a List<DecomposeList>; the 15810 handler
        // below sends the same note with the same body type.
        List<DecomposeList> itemslist = new List<DecomposeList>(data.list);
        SendNotification(CraftNotes.CRAFT_UPDATE_PREVIEW_STORAGE, itemslist);//刷新显示结果列表
    }

    /// <summary>
    /// 收到需要刷新分解目标仓库的列表的响应
    /// </summary>
    private void _OnDecomposeListUpdateResp(params object [] args)
    {
        int errcode = (int)args[0];
        if(errcode != 0) return;
            
        //显示分解进行完毕面板并刷新 
        GoodsDecomposeListUpdateResp data = args[1] as GoodsDecomposeListUpdateResp;
        List<DecomposeList> itemslist = new List<DecomposeList>(data.list);
        SendNotification(CraftNotes.CRAFT_UPDATE_PREVIEW_STORAGE, itemslist);//刷新显示结果列表
    }

    #endregion

    #region request to server
    /// <summary>
    /// 合成物品
    /// </summary>
    public void requestCraft(object body)
    {
        // requestCraft and requestCompose both use 15558, so their replies both land in
        // _OnMergeResp.
        ProtocolManager.instance.SendMessage(15558, body);
    }

    /// <summary>
    /// 自动合成物品
    /// </summary>
    public void requestAutoMerge(object body)
    {
        ProtocolManager.instance.SendMessage(15557, body);
    }

    public void requestCompose(object body)
    {
        ProtocolManager.instance.SendMessage(15558, body);
    }

    public void requestDecompose(object body)
    {
        ProtocolManager.instance.SendMessage(15800, body);
    }

    public void requestGetDecomposeResult()
    {
        // This and requestCheckDecomposeStorage build their own new request objects instead of
        // taking a body.
        ProtocolManager.instance.SendMessage(15802, new GoodsDecomposeGetReq());
    }

    public void requestCheckDecomposeStorage()
    {
        ProtocolManager.instance.SendMessage(15801, new GoodsDecomposeSelectReq());
    }

    /// <summary>
    /// 请求强化
    /// </summary>
    public void requestStrengthen(object body)
    {
        // No listener for 15554 is registered here, so strengthen replies are not handled by this
        // proxy.
        ProtocolManager.instance.SendMessage(15554, body);
    }

    public void requestBuyStrengthenChance(object body)
    {
        ProtocolManager.instance.SendMessage(15555, body);
    }

	public void requestEvolution(object body)
	{
		ProtocolManager.instance.SendMessage(15804, body);
	}

    public void requestGraduale(object body)
    {
        ProtocolManager.instance.SendMessage(15805, body);
    }

    public void reqTransfer(object body)
    {
        ProtocolManager.instance.SendMessage(15570, body);
    }

    public void reqRefreshTransfer_1(object body)
    {
        // 15573, 15575 and the cancel request 15574 likewise have no listener in OnRegister.
        ProtocolManager.instance.SendMessage(15573, body);
    }

    public void reqRefreshTransfer_2(object body)
    {
        ProtocolManager.instance.SendMessage(15575, body);
    }

    public void reqCancelRefresh(object body)
    {
        ProtocolManager.instance.SendMessage(15574, body);
    }
    #endregion
}
