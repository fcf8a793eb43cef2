/*
 * Routes four panel-show notifications from ExctingNotes to handler methods. The sky box handler
 * opens the activity panel when needed and selects its sky box toggle.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using UnityEngine;
using Config;
using PrireLin.Managers;
using DarkTonic.MasterAudio;
/// <summary>
/// Mediator在PureMvc中的作用：
/// 关联自定义的通知跟处理函数
/// </summary>
public class ExctingMediator : Mediator
{
    public static new string NAME = "ExctingMediator";

    public ExctingMediator(object DataManager)
        : base(NAME)
    {
    }



    /// <summary>
    /// 列出关心的通知
    /// </summary>
    /// <returns></returns>
    public override IList<string> ListNotificationInterests()
    {
        // These names decide which notifications the facade delivers to HandleNotification; a name
        // left out here never reaches the switch.
        var notiList = new List<string>();
        #region 声明主要可接受的通知
        notiList.Add(ExctingNotes.SKYBOX_SHOW_PANEL);
        notiList.Add(ExctingNotes.MONSTER_SHOW_PANEL);
        notiList.Add(ExctingNotes.BOSS_SHOW_PANEL);
        notiList.Add(ExctingNotes.CHICKEN_SHOW_PANEL);
        #endregion
        return notiList;
    }

    /// <summary>
    /// 处理消息
    /// </summary>
    public override void HandleNotification(INotification notification)
    {

        switch (notification.Name)
        {
            case (ExctingNotes.SKYBOX_SHOW_PANEL):
                SkyBoxPanel();
                break;
            case (ExctingNotes.BOSS_SHOW_PANEL):
                BossHomePanel();
                break;
            case (ExctingNotes.MONSTER_SHOW_PANEL):
                MonsterPanel();
                break;
            case (ExctingNotes.CHICKEN_SHOW_PANEL):
                ChickenPanel();
                break;
        }
    }

    void SkyBoxPanel()
    {
        // getPanel is tried first so an already open panel is reused. Otherwise the panel is shown
        // and looked up again.
        ExctingPanel panel = (ExctingPanel)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/ExcitingAct/ExcitingActPanel");
        if (panel != null)
        {
            // Setting the toggle value fires its change handler in ExctingPanel, which shows the
            // sky box view.
            panel.nSkyBoxTog.value = true;
        }
        else
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/ExcitingAct/ExcitingActPanel");
            ExctingPanel temppanel = (ExctingPanel)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/ExcitingAct/ExcitingActPanel");
            // The cast expects the panel at this path to be an ExctingPanel and to be available
            // right after ShowUIPanel returns.
            temppanel.nSkyBoxTog.value = true;
        }
    }
    void BossHomePanel()
    {
    }
    void MonsterPanel()
    {
    }
    void ChickenPanel()
    {
    }
}
