global using Panel = PrireLin.GUI.Panel;
using System.Collections.Generic;
using UnityEngine;

namespace PrireLin.GUI
{
    /// <summary>
    /// Base of the game's windows as UIManager opens them: its key (prefab path), the function
    /// string it was opened with, the panel opened with it (SubordinateName) and the panels that may
    /// stay open beside it (FitUINameList). _FirstInit runs when made, _Opened each time it is shown,
    /// _Init once on each showing after UIManager has set its fields (before _FunPanel when opened
    /// with a function string, else at Start or, when shown again, the next frame), _Dispose each
    /// time it is hidden.
    /// </summary>
    public class Panel : MonoBehaviour
    {
        public enum SUBTYPE
        {
            SUB_NONE = 0,
            SUB_COM = 1,   // opened with its parent panel; CurConnectionName names the parent
            SUB_FITED = 2, // stays open when other panels open; not laid out with them
        }

        public enum TYPEEX
        {
            TE_NONE = 0,
            TE_CLOSE = 1,
            TE_JOYEX = 2,  // the joystick stays usable while it is open
        }

        public SUBTYPE SubType = SUBTYPE.SUB_NONE;
        public TYPEEX typeEx = TYPEEX.TE_NONE;
        public List<string> FitUINameList = new List<string>();
        public string SubordinateName = string.Empty;
        public UIWidget uiWidge;
        /// <summary>
        /// Destroyed instead of pooled when closed.
        /// </summary>
        public bool nClearDelete = false;

        public CloseParam closeParam;
        public string mKeyName = string.Empty;
        public string nFunString = string.Empty;
        public string CurConnectionName = string.Empty;

        protected void Awake()
        {
            _FirstInit();
        }

        // Whether this showing still waits for its _Init, and whether Start has run (later showings
        // have no Start, so a frame's wait stands in for it).
        private bool mInitDue = true;
        private bool mStarted;

        protected void Start()
        {
            mStarted = true;
            InitIfDue();
        }

        protected void OnEnable()
        {
            mInitDue = true;
            if (mStarted)
            {
                StartCoroutine(InitNextFrame());
            }
            _Opened();
        }

        protected void OnDisable()
        {
            _Dispose();
        }

        public void FunPanel(string funType)
        {
            InitIfDue();
            _FunPanel(funType);
        }

        private void InitIfDue()
        {
            if (mInitDue)
            {
                mInitDue = false;
                _Init();
            }
        }

        private System.Collections.IEnumerator InitNextFrame()
        {
            yield return null;
            InitIfDue();
        }

        protected virtual void _FirstInit()
        {
        }

        protected virtual void _Init()
        {
        }

        protected virtual void _Opened()
        {
        }

        protected virtual void _Dispose()
        {
        }

        public virtual void _RefreshPanel()
        {
        }

        public virtual void _FunPanel(string funType)
        {
        }

        public virtual void updateData(int eventId)
        {
        }

        /// <summary>
        /// Whether a part (view) of type T is among the panel's objects, shown or hidden.
        /// </summary>
        public bool HasPart<T>() where T : IViewDataUpdate
        {
            return GetComponentsInChildren<T>(true).Length > 0;
        }

        /// <summary>
        /// Hands the data to every part of type T; false when none took it.
        /// </summary>
        public bool UpdatePart<T>(params object[] args) where T : IViewDataUpdate
        {
            bool updated = false;
            foreach (T part in GetComponentsInChildren<T>(true))
            {
                updated |= part.UpdateData(args);
            }
            return updated;
        }
    }
}
