/*
 * The current module lives in _curModule and the session modules in _additionalModules. GotoModule
 * swaps the first; InitAdditionalModule and RemoveAllAdditionalModule fill and empty the second. A
 * scene change is loaded by a coroutine hosted on ZALMERIOBaseEngine.instance, and while it runs
 * the new module is already current but not yet started. Modules are made by type with
 * Activator.CreateInstance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PrireLin.Managers.Helper;
using UnityEngine;

namespace PrireLin.Managers
{
    /// <summary>
    /// Runs one main module at a time (GotoModule: the old one is disposed, the new one's scene is
    /// loaded if another scene is showing, then it starts and the callback runs) and the feature
    /// modules that stay for the whole session (InitAdditionalModule).
    /// </summary>
    public class ModuleManager
    {
        private static ModuleManager _instance;
        public static ModuleManager instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ModuleManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// The feature modules that nothing goes to; they start together after login.
        /// </summary>
        private static readonly Type[] AdditionalModules = new Type[]
        {
            typeof(TipsModule), typeof(TaskModule), typeof(BackPackModule), typeof(ChatModule),
            typeof(InstantMessageModule), typeof(NPCModule), typeof(NewbieGuideModule),
            typeof(ActivityModule), typeof(ArenaModule), typeof(AuctionModule), typeof(BillboardModule),
            typeof(CampWarModule), typeof(CheckPlayerModule), typeof(CraftModule),
            typeof(DailyActivityModule), typeof(DungeonsModule), typeof(ExcitingModule),
            typeof(FestivalModule), typeof(GemModule), typeof(GiftModule), typeof(GuildModule),
            typeof(LuckyModule), typeof(MallModule), typeof(MapNavigateModule), typeof(MedalModule),
            typeof(MeridiansModule), typeof(MountModule), typeof(MythModule), typeof(NewRideModule),
            typeof(NewVitalityModule), typeof(PartyModule), typeof(RechargeModule), typeof(RewardModule),
            typeof(SellHallModule), typeof(SettingModule), typeof(ShopModule), typeof(Social_NewModule),
            typeof(TradeModule), typeof(VipModule), typeof(WakanModule), typeof(WarehouseModule),
            typeof(WingModule),
        };

        /// <summary>
        /// When false, a GotoModule to the module type already current returns at once: nothing is
        /// disposed and the callback does not run.
        /// </summary>
        public bool canGotoSameModule = false;

        private BaseModule _curModule;
        private List<BaseModule> _additionalModules = new List<BaseModule>();

        public void GotoModule<T>(object data = null, Action callback = null, Action<AsyncOperation> progress = null) where T : BaseModule
        {
            GotoModule(typeof(T), data, callback, progress);
        }

        public void GotoModule(Type moduleType, object data = null, Action callback = null, Action<AsyncOperation> progress = null)
        {
            // Compares exact runtime types, so a subclass of the current module counts as a
            // different module.
            if (!canGotoSameModule && _curModule != null && _curModule.GetType() == moduleType)
            {
                return;
            }
            if (_curModule != null)
            {
                // This can dispose a module that is still waiting for its scene, and that module
                // then never starts.
                _curModule.Dispose();
            }
            // Activator.CreateInstance needs a public parameterless constructor, and the cast
            // throws for a type that is not a BaseModule; the generic overload rules that out at
            // compile time.
            BaseModule module = (BaseModule)Activator.CreateInstance(moduleType);
            // Set before the scene load so that LoadModuleScene can tell whether a newer
            // GotoModule has replaced this module.
            _curModule = module;
            // With no scene name, or with that scene already loaded, the module starts and the
            // callback runs within this same call.
            if (string.IsNullOrEmpty(module.sceneName) || Application.loadedLevelName == module.sceneName)
            {
                module.Start(data);
                if (callback != null)
                {
                    callback();
                }
                return;
            }
            ZALMERIOBaseEngine.instance.StartCoroutine(LoadModuleScene(module, data, callback, progress));
        }

        private IEnumerator LoadModuleScene(BaseModule module, object data, Action callback, Action<AsyncOperation> progress)
        {
            AsyncOperation operation = Application.LoadLevelAsync(module.sceneName);
            // progress runs once per frame while loading and once more after isDone, so its last
            // call always sees the finished operation.
            while (!operation.isDone)
            {
                if (progress != null)
                {
                    progress(operation);
                }
                yield return null;
            }
            if (progress != null)
            {
                progress(operation);
            }
            // Another GotoModule while the scene was loading replaces this module.
            if (_curModule != module)
            {
                yield break;
            }
            module.Start(data);
            if (callback != null)
            {
                callback();
            }
        }

        public void InitAdditionalModule()
        {
            // A second call while modules are running does nothing. After
            // RemoveAllAdditionalModule empties the list, a call creates and starts fresh
            // instances.
            if (_additionalModules.Count > 0)
            {
                return;
            }
            foreach (Type type in AdditionalModules)
            {
                BaseModule module = (BaseModule)Activator.CreateInstance(type);
                _additionalModules.Add(module);
                // Each module starts with null data, in array order, before the next one is
                // created.
                module.Start(null);
            }
        }

        public void RemoveAllAdditionalModule()
        {
            // The field is swapped for an empty list before any Dispose runs, so
            // InitAdditionalModule sees no running modules during the disposals. _curModule is
            // left untouched.
            List<BaseModule> modules = _additionalModules;
            _additionalModules = new List<BaseModule>();
            foreach (BaseModule module in modules)
            {
                module.Dispose();
            }
        }
    }
}
