using PureMVC.Patterns;

namespace PrireLin.Managers.Helper
{
    /// <summary>
    /// A feature module: registers its command, proxy and mediator in _Start and removes them in
    /// _Dispose. A module with a scene name is started once that scene is loaded.
    /// </summary>
    public abstract class BaseModule
    {
        public static Facade facade
        {
            get { return (Facade)Facade.Instance; }
        }

        protected object _data;
        private string _sceneName;

        public string sceneName
        {
            get { return _sceneName; }
        }

        public BaseModule()
        {
        }

        public BaseModule(string sceneName)
        {
            _sceneName = sceneName;
        }

        public void Start(object data)
        {
            _data = data;
            _Start();
        }

        public void Dispose()
        {
            _Dispose();
        }

        protected abstract void _Start();

        protected abstract void _Dispose();
    }
}
