using UnityEngine;

namespace PrireLin.Utilities
{
    /// <summary>
    /// Root script of a loaded scene. The newest one made is the current scene; its layers are
    /// looked up by the subclass.
    /// </summary>
    public abstract class Scene : MonoBehaviour
    {
        private static Scene _instance;
        public static Scene instance
        {
            get { return _instance; }
        }

        protected Scene()
        {
            _instance = this;
        }

        protected abstract void _InitLayer();
    }
}
