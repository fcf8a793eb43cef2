/*
 * Builds the resource version table that decides which downloadable packages need fetching. Init
 * picks a source for the main version list (bundled, cached on disk, or downloaded through
 * AssetsLoader). BuildConfigVersion parses that list into _versionConfig, marks each entry against
 * the bundled "resource" list, stores the version text in PlayerPrefs and dispatches
 * VERSION_PREPARE_COMPLETE. Per-package lists are added later with AddAssetsVersionConfig and kept
 * in a nested table keyed by a main entry id. Read, Write and Exists resolve paths under
 * ZALMERIOBaseEngine.CACHE_ASSETS_PATH, and lookups return null until the matching list has been
 * built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;
using PrireLin.Loader;
using PrireLin.Device;
using PrireLin.Enum;
using PrireLin.Managers.Helper;

namespace PrireLin.Managers
{

    public class VersionManager
    {
        /// <summary>
        /// Event name dispatched with this manager as sender once the main list is built, and again
        /// on every later Init call.
        /// </summary>
        public const string VERSION_PREPARE_COMPLETE = "VERSION_PREPARE_COMPLETE";

        /// <summary>
        ///  更新资源的地址，output目录生成版本文件的  版本号 + "_" + 版本更新日期（8位数） 
        ///  比如：当前资源版本为：1.1.1  更新日期（2013年12月08日）则  ORIGNAL_VERSION： 1.1.1_20131208
        ///  修改此值务必修改 output.bat 目录中的版本号
        /// </summary>
        public static string OriginalVersion = string.Empty;

        /// <summary>
        /// Version of the main list, set by BuildConfigVersion from its root/version text through
        /// ParseVersion; it stays zero until then.
        /// </summary>
        private int _version;
        public int version//cover-服务器版本 
        {
            get { return _version; }
        }

        /// <summary>
        /// Assigned only by AddAssetsVersionConfig from the cached copy of a package list, so it
        /// holds the version of the last such copy read.
        /// </summary>
        private int _localVersion;
        public int localVersion //cover-本地版本
        {
            get { return _localVersion; }
        }

        /// <summary>
        /// Set true at the end of BuildConfigVersion and never reset, so later Init calls skip
        /// loading.
        /// </summary>
        private bool _isVersionPrepared = false;
        public bool IsVersionPrepared
        {
            get { return _isVersionPrepared; }
        }

        /// <summary>
        /// Shared buffer for Read; each call clears it first, so it holds the text of the latest
        /// read or null.
        /// </summary>
        private string content;

        public Dictionary<string, VersionVO> versionConfig
        {
            get { return _versionConfig; }
        }
        /// <summary>
        /// Main entries keyed by id. They are filled with Dictionary.Add, so a repeated id in a
        /// list, or a second build into the same table, throws ArgumentException.
        /// </summary>
        private Dictionary<string, VersionVO> _versionConfig = new Dictionary<string, VersionVO>();

        /// <summary>
        /// Per-package entries, keyed first by a main entry id and then by item id.
        /// </summary>
        private Dictionary<string, Dictionary<string, VersionVO>> _assetsVersionConfig = new Dictionary<string, Dictionary<string, VersionVO>>();



        /// <summary>
        /// 游戏资源配置
        /// </summary>
        /// <param name="loaderName"></param>
        /// <returns></returns>
        public VersionVO GetVersionConfig(string loaderName)
        {
            // An unknown id gives null. A null id makes ContainsKey throw ArgumentNullException.
            if (_versionConfig.ContainsKey(loaderName))
            {
                return _versionConfig[loaderName];
            }
            else { return null; }
        }

        /// <summary>
        /// The initializer runs the constructor while _instance is still null, so this first
        /// construction passes the guard; any later new VersionManager() throws.
        /// </summary>
        private static VersionManager _instance = new VersionManager();
        public static VersionManager instance
        {
            get { return _instance; }
        }


        public VersionManager()
        {
            if (null != _instance)
            {
                throw new UnityException("Error: Please use instance to get VersionManager.");
            }
        }

        /// <summary>
        /// When the list is already prepared, the event is dispatched again at once so late
        /// listeners still receive it. Otherwise preparation finishes either within this call or
        /// after a download completes.
        /// </summary>
        public void Init(string webVersion)
        {
            if (_isVersionPrepared)
            {
                EventManager.instance.DispatchEvent(this, VERSION_PREPARE_COMPLETE);
                return;
            }
            _OnGetVersionComplete(webVersion);
        }

        /// <summary>
        /// Source order: the editor always downloads. Otherwise the bundled list is used when
        /// webVersion equals OriginalVersion, then the cached list when the stored version matches
        /// and the cached file is non-empty, and as a last resort a download.
        /// </summary>
        void _OnGetVersionComplete(string sWebVersion)
        {
           
            DaltaVo.LogError(sWebVersion + "     _OnGetVersionComplete  : "+OriginalVersion);
            //加载webversion 文本获取当前的资源版本 然后和本地版本的 resource 做对比 确定是否需要加载 基础包的资源 update_level1
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                LoadVersionConfig();
            }
            else
            {
                if (OriginalVersion == sWebVersion)
                {
                    // The bundled list is used without checking the cache, because the requested
                    // version is the one shipped with the build.
                    string versionText = (Resources.Load(ZALMERIOBaseEngine.ORIGNAL_RES_CFG_NAME) as TextAsset).text;
                    DaltaVo.LogError("ORIGNAL_RES_CFG_NAME  : " + versionText);

                    if (!string.IsNullOrEmpty(versionText))
                    {
                        BuildConfigVersion(versionText);
                    }
                    else
                    {
                        DaltaVo.LogError("HighLevel          error:   original version cfg file not Found!!!!!!!!!!!!!!!!!");
                    }
                }
                else
                {
                    // Written by BuildConfigVersion with the root/version text of the last list it
                    // built. The cache is therefore used only when the web version string equals
                    // that text exactly.
                    var version = PlayerPrefs.GetString("resourceVersion");
                    if (string.Equals(sWebVersion, version) && Exists(ZALMERIOBaseEngine.RES_CFG_NAME))
                    {
                        var content = Read(ZALMERIOBaseEngine.RES_CFG_NAME);
                        // Read returns null for a missing file or a failed read, and that case
                        // also falls back to a download.
                        if (!string.IsNullOrEmpty(content))
                        {
                            BuildConfigVersion(content);
                        }
                        else
                        {
                            LoadVersionConfig();
                        }
                    }
                    else
                    {
                        LoadVersionConfig();
                    }
                }
            }
        }


        void LoadVersionConfig()
        {
            // Any copy the loader already holds is unloaded first, so the load below fetches the
            // list again instead of reusing it.
            if(AssetsLoader.Get(ZALMERIOBaseEngine.RES_CFG_NAME )!=null)
            {
                AssetsLoader.Unload(ZALMERIOBaseEngine.RES_CFG_NAME, true);
            }
            VersionVO version = new VersionVO();
            version.id = ZALMERIOBaseEngine.RES_CFG_NAME;
            version.url = ZALMERIOBaseEngine.RES_PATH + ZALMERIOBaseEngine.RES_CFG_NAME;
            version.shouldUpdate = true;
            // The current tick count, cast to int, is given as this entry's version, alongside
            // shouldUpdate set true.
            version.version = (int)System.DateTime.Now.Ticks;
            // Completion goes to _OnLoadConfigComplete, so on this path VERSION_PREPARE_COMPLETE
            // fires only after the asynchronous load finishes.
            AssetsLoader.Load(version, _OnLoadConfigComplete);
        }

        public void AddAssetsVersionConfig(string id,string xml)
        {
            // Ids absent from the main list are ignored, so this only takes effect after the main
            // list is built.
            if (_versionConfig.ContainsKey(id))
            {
                // Any earlier table for this id is replaced, so calling again with the same id
                // does not cause duplicate-key errors in _BuildConfig.
                _assetsVersionConfig[id] = new Dictionary<string, VersionVO>();
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(xml);
                string sVersion = xmlDocument.SelectSingleNode("root").SelectSingleNode("version").InnerText;
                int iVersion = ParseVersion(sVersion);
                // existCacheVersion is set by _ReplaceConfig when the bundled list names a file
                // present in the cache. Without it, only the given xml is used.
                if (!_versionConfig[id].existCacheVersion)
                {
                    _BuildConfig(xmlDocument.SelectNodes("/root//item"),_assetsVersionConfig[id]);
                }
                else
                {
                    // With a cached copy, entries are built from the given xml and then compared
                    // against the cached list. shouldUpdate stays true only where the given
                    // version is higher.
                    string content = Read(_versionConfig[id].url);
                    if (!string.IsNullOrEmpty(content))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(content);
                        _localVersion = ParseVersion(doc.SelectSingleNode("root").SelectSingleNode("version").InnerText);
                        _BuildConfig(xmlDocument.SelectNodes("/root//item"), _assetsVersionConfig[id]);
                        _ReplaceConfig(doc.SelectNodes("/root//item"), _assetsVersionConfig[id]);
                    }
                    else
                    {
                        _BuildConfig(xmlDocument.SelectNodes("/root//item"), _assetsVersionConfig[id]);
                    }

                }
               
            }
        }

        /// <summary>
        /// 获取具体配置
        /// </summary>
        public VersionVO GetAssetsVersionConfig(string assetsBundleConfigId, string assetsBundleId)
        {
            if (!string.IsNullOrEmpty(assetsBundleConfigId) && !string.IsNullOrEmpty(assetsBundleId))
            {
                if (_assetsVersionConfig.ContainsKey(assetsBundleConfigId))
                {
                    var assetsVersion = _assetsVersionConfig[assetsBundleConfigId];
                    if (assetsVersion.ContainsKey(assetsBundleId))
                    {
                        return assetsVersion[assetsBundleId];
                    }
                }

            }
            return null;
        }

        /// <summary>
        /// 获取一类配置 自动加载事件使用
        /// </summary>
        public IDictionary<string, VersionVO> GetAssetsVersionConfigs(string assetsBundleConfigId)
        {
            // Returns the stored inner dictionary itself, so changes made through it affect later
            // lookups.
            if (!string.IsNullOrEmpty(assetsBundleConfigId))
            {
                if (_assetsVersionConfig.ContainsKey(assetsBundleConfigId))
                {
                    var assetsVersion = _assetsVersionConfig[assetsBundleConfigId];
                    return assetsVersion;
                }
            }
            return null;
        }

        void _OnLoadConfigComplete(AssetsLoader loader)
        {
            // The text is fetched from the loader by name rather than taken from the loader
            // argument.
            string versionText = AssetsLoader.Get(ZALMERIOBaseEngine.RES_CFG_NAME).GetText();
            // Building runs first and dispatches the completion event, so listeners run before the
            // downloaded text is written to the cache for the next launch.
            BuildConfigVersion(versionText);
            Write(ZALMERIOBaseEngine.RES_CFG_NAME, versionText);
        }

        void BuildConfigVersion(string versionContent)
        {
            XmlDocument resCfg = new XmlDocument();
            resCfg.LoadXml(versionContent);
            string sVersion = resCfg.SelectSingleNode("root").SelectSingleNode("version").InnerText;
            // This stored text is what _OnGetVersionComplete compares with the web version to
            // decide whether the cache can be used.
            PlayerPrefs.SetString("resourceVersion",sVersion.ToString());
            int iVersion = ParseVersion(sVersion);

            // The bundled "resource" list describes what shipped with the build; when it is empty,
            // every entry keeps shouldUpdate true.
            TextAsset resSource = Resources.Load("resource") as TextAsset;
            string resText = resSource.text;
            if (string.IsNullOrEmpty(resText))
            {
                _BuildConfig(resCfg.SelectNodes("/root//item"), _versionConfig);
            }
            else
            {
                XmlDocument resTemp = new XmlDocument();
                resTemp.LoadXml(resText);
                _BuildConfig(resCfg.SelectNodes("/root//item"), _versionConfig);
                // The order matters: entries must exist before _ReplaceConfig can adjust them,
                // because it skips ids that are not yet present.
                _ReplaceConfig(resTemp.SelectNodes("/root//item"), _versionConfig);
            }
            // The version and the flag are set only after both passes, and the event fires last.
            _version = iVersion;
            _isVersionPrepared = true;
            EventManager.instance.DispatchEvent(this, VERSION_PREPARE_COMPLETE);
        }




        void _BuildConfig(XmlNodeList itemList, IDictionary<string, VersionVO> versionCfg)
        {
            if (null == itemList)
            {
                return;
            }
            foreach (XmlNode node in itemList)
            {
                // Each item is treated as an element; attributes other than the five below are
                // ignored.
                XmlElement rele = node as XmlElement;
                XmlAttributeCollection atts = rele.Attributes;
                VersionVO version = new VersionVO();
                foreach (XmlAttribute att in atts)
                {
                    switch (att.Name)
                    {
                        case "id":
                            version.id = att.InnerText;
                            break;
                        case "url":
                            version.url = att.InnerText;
                            break;
                        case "crc":
                            // An empty crc gives 0; a non-numeric one makes uint.Parse throw.
                            version.crc = string.IsNullOrEmpty(att.InnerText) ? 0 : uint.Parse(att.InnerText);
                            break;
                        case "version":
                            version.version = ParseVersion(att.InnerText);
                            break;
                        case "isReq":
                            // Only the exact text "true" counts, so "True" gives false.
                            version.isRequiredAssets = att.InnerText == "true" ? true : false;
                            break;
                    }
                }
                version.existCacheVersion = false;
                version.shouldUpdate = true;
                // The url read from the attribute is overwritten with RES_PATH + id + ".zip", so
                // isAssetsBundle below comes out true for every item.
                version.url = ZALMERIOBaseEngine.RES_PATH + version.id + ".zip";
                version.isAssetsBundle = version.url.Contains(".zip");
                versionCfg.Add(version.id, version);
            }
        }

        void _ReplaceConfig(XmlNodeList itemList, IDictionary<string, VersionVO> versionCfg)
        {
            if (null == itemList)
            {
                return;
            }
            foreach (XmlNode node in itemList)
            {
                XmlElement rele = node as XmlElement;
                XmlAttributeCollection atts = rele.Attributes;
                string id = null;
                string url = null;
                int version = 0;
                foreach (XmlAttribute att in atts)
                {
                    switch (att.Name)
                    {
                        case "id":
                            id = att.InnerText;
                            break;
                        case "url":
                            url = att.InnerText;
                            break;
                        case "version":
                            version = ParseVersion(att.InnerText);
                            break;
                    }
                }
                // Items without an id are matched by their url instead.
                if (string.IsNullOrEmpty(id))
                {
                    id = url;
                }
                if (versionCfg.ContainsKey(id))
                {
                    VersionVO ver = versionCfg[id];
                    // The replacing list's version is passed as vLocal and the built entry's as
                    // vWeb. For example, a built 1002000 against a cached 1001000 gives true, and
                    // equal versions give false.
                    ver.shouldUpdate = ShouldUpdate(version, ver.version);
                    ver.existCacheVersion = Exists(url);
                }
            }
        }

        public bool ShouldUpdate(int vLocal, int vWeb)
        {
            // The comparison is strictly greater, so equal versions never update.
            return vWeb > vLocal;
        }

        /// <summary>
        /// Each dotted part takes three decimal digits, so "1.2.10" becomes 1002010 and compares
        /// below "1.3.0" (1003000).
        /// </summary>
        static int ParseVersion(string sVersion)
        {
            int iVersion = 0;
            foreach (string part in sVersion.Split('.'))
            {
                // int.Parse throws on an empty or non-numeric part, as in "1..2", and a part above
                // 999 carries into the group to its left.
                iVersion = iVersion * 1000 + int.Parse(part);
            }
            return iVersion;
        }

        public bool Exists(string url)
        {
            // No separator is inserted between the cache path and url.
            string path = ZALMERIOBaseEngine.CACHE_ASSETS_PATH + url;
            return File.Exists(path);
        }

        /// <summary>
        /// The result is kept in a field. When the file is missing or the read fails, null is
        /// returned.
        /// </summary>
        public string Read(string url)
        {
            string path = ZALMERIOBaseEngine.CACHE_ASSETS_PATH + url;
            content = null;
            if (File.Exists(path))
            {
                try
                {
                    content = File.ReadAllText(path);
                }
                catch (Exception e)
                {
                     DaltaVo.LogError(e.Message);
                }
               
            }
            else
            {
                DaltaVo.LogError("         file not exist      path   " + path);
            }
            return content;
        }

        public void Write(string url, string content)
        {
            var path = ZALMERIOBaseEngine.CACHE_ASSETS_PATH + url;
            try
            {
                StreamWriter stream;   
                var file = new FileInfo(path);
                if (!file.Exists)
                {
                    // The folder is taken up to the last '/'. A path without '/' makes Substring
                    // throw, and that error is logged like any other.
                    string directoryPath = path.Substring(0, path.LastIndexOf('/'));
                    if (!Directory.Exists(directoryPath))
                    {
                        Directory.CreateDirectory(directoryPath);
                    }
                    stream = file.CreateText();
                }
                else
                {
                    // An existing file is deleted and recreated, so the new content fully replaces
                    // the old.
                    file.Delete();
                    file = new FileInfo(path);
                    stream = file.CreateText();
                }
                stream.Write(content);
                stream.Close();
                stream.Dispose();
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed, so callers get no signal when the cache write
                // fails.
                Log.Logger.Error("VersionManager:Write", "Error: " + e.Message);
            }
        }

        public Dictionary<string, VersionVO> GetRequiredAssets()
        {
            // A new dictionary is built on each call. It holds only entries whose isReq attribute
            // was exactly "true".
            Dictionary<string, VersionVO> dic = new Dictionary<string, VersionVO>();
            foreach (KeyValuePair<string, VersionVO> kv in versionConfig)
            {
                if (kv.Value.isRequiredAssets)
                {
                    dic.Add(kv.Key, kv.Value);
                }
            }
            return dic;
        }
    }
}
