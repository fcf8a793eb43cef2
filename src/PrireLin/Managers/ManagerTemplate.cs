using PureMVC.Patterns;

namespace PrireLin.Managers
{
    /// <summary>
    /// Base of the game's singleton managers: one instance per type, made on first use. Init
    /// registers it with Manager (for the ordered dispose) and runs OnInit; Dispose runs OnDispose.
    /// </summary>
    public abstract class ManagerTemplate<T> : ManagerDispose where T : ManagerTemplate<T>, new()
    {
        private static T _instance;
        public static T instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new T();
                }
                return _instance;
            }
        }

        private int _disposeOrder;

        protected static Facade facade
        {
            get { return (Facade)Facade.Instance; }
        }

        public void Init()
        {
            Manager.AddInstance(this);
            OnInit();
        }

        public void Dispose()
        {
            OnDispose();
        }

        protected virtual void OnInit()
        {
        }

        protected virtual void OnDispose()
        {
        }

        public string GetName()
        {
            return typeof(T).Name;
        }

        public void SetDisposeOrder(int order)
        {
            _disposeOrder = order;
        }

        public int GetDisposeOrder()
        {
            return _disposeOrder;
        }
    }

    /// <summary>
    /// Fixed dispose orders of managers that must go after the others.
    /// </summary>
    public static class ManagerDisposeOrder
    {
        public const int AniResManagerID = 200;
    }
}
