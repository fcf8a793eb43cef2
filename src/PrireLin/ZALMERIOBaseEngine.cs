/*
 * Singleton component that survives scene loads, holds shared static path and resource settings,
 * and once per frame calls Update on each registered ITickObject. Awake claims the single instance
 * and fills the cache and data paths. The static AddTickObject and RemoveTickObject go through
 * that instance, so they must only run after Awake. OnApplicationQuit raises a static flag that
 * other code can read.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using PrireLin.Interfaces;
using PrireLin.Log;
using PrireLin.Managers;
using PrireLin.Network;

namespace PrireLin
{
    public class ZALMERIOBaseEngine : MonoBehaviour
    {
        public static bool IS_DEBUG = false;
        public static string HOST = "http://192.168.1.22/uproject/";
        public static string RES_CFG_NAME = "version.txt";
        public static string RES_VERSION_NAME = "config.xml";

        public static string CACHE_ASSETS_PATH;
        public static string RES_PATH = string.Empty;

        public static string ORIGNAL_RES_CFG_NAME = "orignal_version";
        public static string DATA_PATH;

        /// <summary>
        /// Set by the first instance to run Awake; any later copy removes its own component and
        /// leaves this unchanged.
        /// </summary>
        private static ZALMERIOBaseEngine _instance;
        public static ZALMERIOBaseEngine instance
        {
            get
            {
                return _instance;
            }
        }

        public static bool isQuitting = false;

        public string CurLogTag = string.Empty;

        /// <summary>
        /// Holds no nulls and no duplicates, since AddTickObject rejects both with a debug warning.
        /// </summary>
        private List<ITickObject> _tickObjects = new List<ITickObject>();

        #region public method
        public static void AddTickObject(ITickObject tickObject)
        {
            if (tickObject == null)
            {
                Logger.Debug(string.Empty, "Warning: Don't add the null object to tick object list");
                return;
            }

            // == on an interface type compares references, so two distinct objects that are equal
            // in value can both be registered.
            if (_instance._tickObjects.Exists(t=>t == tickObject))
            {
                Logger.Debug(string.Empty, "Warning: Don't add the same tick object twice.");
                return;
            }

            _instance._tickObjects.Add(tickObject);
        }

        public static void RemoveTickObject(ITickObject tickObject)
        {
            if (tickObject == null)
            {
                Logger.Debug(string.Empty, "Warning: Can not remove the null object from the tick object list");
                return;
            }

            if (!_instance._tickObjects.Remove(tickObject))
            {
                Logger.Debug(string.Empty, "Warning: Remove tick object error. May be the tick object is not in list.");
                return;
            }
        }
        #endregion


        protected void Awake()
        {
            if (_instance != null)
            {
                // Destroy(this) removes only this component; its GameObject stays.
                UnityEngine.Object.Destroy(this);
                return;
            }
            _instance = this;


            CACHE_ASSETS_PATH = Application.persistentDataPath + "/";
            // A jar:file URL into the assets folder packed in the application archive, the form
            // Android uses to reach packaged files.
            DATA_PATH = "jar:file://" + Application.dataPath + "!/assets/";
            // Passing the component keeps its whole GameObject alive across scene loads.
            DontDestroyOnLoad(this);
        }

        public int tickObjLen
        {
            get
            {
                return _tickObjects.Count;
            }
        }
        protected void Update()
        {
            // Every registered object is updated once per frame in the order it was registered.
            // The pass runs over a copy, so entries added or removed inside an Update take effect
            // from the next frame.
            new List<ITickObject>(_tickObjects).ForEach((ITickObject tickObject)=>{tickObject.Update();});
        }

        private void OnApplicationQuit()
        {
            isQuitting = true;
        }

    }

}
