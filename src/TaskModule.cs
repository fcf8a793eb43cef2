/*
 * Sets up and tears down the task module. _Start initialises TaskManager, then registers the
 * proxy, the mediator and the command with the facade, and _Dispose removes those three by name.
 * The mediator's constructor ignores _data.
 */
using PrireLin.Managers;
using PrireLin.Managers.Helper;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class TaskModule : BaseModule
{
    public TaskModule() : base()
    {
    }


    /// <summary>
    /// 初始化函数
    /// </summary>
    protected override void _Start()
    {
        ManagerTemplate<TaskManager>.instance.Init();
        TaskModule.facade.RegisterProxy(new TaskProxy());
        TaskModule.facade.RegisterMediator(new TaskMediator(_data));
        TaskModule.facade.RegisterCommand(TaskCommand.NAME, typeof(TaskCommand)) ;
    }

    /// <summary>
    /// 析构函数
    /// </summary>
    protected override void _Dispose()
    {
        TaskModule.facade.RemoveProxy(TaskProxy.NAME);
        TaskModule.facade.RemoveMediator(TaskMediator.NAME);
        TaskModule.facade.RemoveCommand(TaskCommand.NAME);
     
    }

}
