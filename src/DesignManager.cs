/*
 * Keeps the title red point in step with the server. When a title progress message arrives, it
 * counts the titles usable by the player's career whose progress has reached the target but which
 * are still in state 0, and it lights the red point for each one. Refresh, called after a claim,
 * lowers that count and clears the red point when it reaches zero. The loop passes the current row
 * through the tc field, which setState reads.
 */
using Config;
using NetProtocol;
using PrireLin.Managers;

public class DesignManager : ManagerTemplate<DesignManager>
{
    private TitleInfoResp nTitleInfoResp;
    private TitleProcessResp nTitleProcessResp;
    private Titlecfg tc;
    private TitlecfgTbl _titletpl;
    /// <summary>
    /// Number of claimable titles found in the last Shine pass.
    /// </summary>
    private int mShine;

    protected override void OnInit()
    {
        ProtocolManager.instance.AddProtocolListener(13107, new EventListener(Process));
        ProtocolManager.instance.AddProtocolListener(13106, new EventListener(Info));
        _titletpl = ManagerTemplate<DataManager>.instance.GetData<TitlecfgTbl>(ResConfig.TPL_TITLE);
    }

    protected override void OnDispose()
    {
        ProtocolManager.instance.RemoveProtocolListener(13107, new EventListener(Process));
        ProtocolManager.instance.RemoveProtocolListener(13106, new EventListener(Info));
    }

    private void Info(params object[] args)
    {
        nTitleInfoResp = args[1] as TitleInfoResp;
    }

    private void Process(params object[] args)
    {
        nTitleProcessResp = args[1] as TitleProcessResp;
        Shine();
    }

    public void Refresh()
    {
        mShine--;
        if (mShine == 0)
        {
            RedPointEventData data = new RedPointEventData(RedPointEventData.FuncType.FET_TITLE, 0);
            ManagerTemplate<RedPointManager>.instance.updateFuncUnitNode((int)data._FunctionType, data.nData, true);
        }
    }

    private void Shine()
    {
        mShine = 0;
        for (int i = 0, count = _titletpl.data.Count; i < count; i++)
        {
            tc = _titletpl.data[i];
            if (tc.career != PlayerManager.me.career && tc.career != 0)
                continue;
            int state = ManagerTemplate<PlayerManager>.instance.getTitleState(tc.id);
            // Titles with aquireType 1 pass -1, and setState never counts those.
            if (tc.aquireType == 1)
                setState(state, -1);
            else
                setState(state, getCurTitle(tc.condition.cond));
        }
    }

    private void setState(int sta, int num = -1)
    {
        // Counts a title only in state 0 with progress at or above its target, e.g. progress 10
        // against a target of 10.
        if (num != -1 && sta == 0 && num >= tc.condition.num)
        {
            RedPointEventData data = new RedPointEventData(RedPointEventData.FuncType.FET_TITLE, 1);
            ManagerTemplate<RedPointManager>.instance.updateFuncUnitNode((int)data._FunctionType, data.nData, true);
            mShine++;
            DaltaVo.Log(mShine + "shine...............", string.Empty);
        }
    }

    private int getCurTitle(int id)
    {
        // Reads the array from the last progress reply, so one must have arrived first; if no
        // entry matches the condition type, the progress counts as 0.
        for (int i = 0; i < nTitleProcessResp.title_procesess.Length; i++)
        {
            if (nTitleProcessResp.title_procesess[i].type == id)
                return nTitleProcessResp.title_procesess[i].num;
        }
        return 0;
    }
}
