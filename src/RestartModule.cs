/*
 * Resets client state and restarts start-up. _Start clears the object pool, disposes managers,
 * removes additional modules and reinitialises config and data. It then goes to InitializeModule
 * with the argument true.
 */
using PrireLin.Extensions;
using PrireLin.Managers;
using PrireLin.Managers.Helper;

public class RestartModule : BaseModule
{
    public RestartModule()
        : base("Initialize") 
    { 

    }

    protected override void _Start()
    {
        Pool.CleanAll();
        Manager.Dispose();
        ModuleManager.instance.RemoveAllAdditionalModule();
        ManagerTemplate<ConfigManager>.instance.Init();
        ManagerTemplate<DataManager>.instance.Init();

        ModuleManager.instance.GotoModule(typeof(InitializeModule), true);
    }

    protected override void _Dispose()
    { 
        
    }
}
