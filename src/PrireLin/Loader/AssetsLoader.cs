/*
 * Loads versioned resources, either asset bundles through Unity's WWW cache or plain text files
 * from disk, and keeps one loader per VersionVO id in a static registry so repeated requests share
 * the work. Load creates or reuses the registry entry. It then starts a coroutine on the engine
 * instance, attaches callbacks to a load already in flight, or answers at once if loading is
 * complete. The coroutines update the loading flags, invoke the stored callbacks, and queue
 * EVENT_COMPLETE or EVENT_ERROR on EventManager with the loader as context. Getters read bundles,
 * bytes or text from the finished load, and Unload disposes everything and removes the registry
 * entry.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime;
using System.Reflection;
using PrireLin;
using PrireLin.Managers;
using PrireLin.Managers.Helper;

namespace PrireLin.Loader
{
    /// <summary>
    /// Assets加载器
    /// </summary>
    public class AssetsLoader
    {
        /// <summary>
        /// 加载完成事件
        /// </summary>
        public const string EVENT_COMPLETE = "EVENT_COMPLETE";
        /// <summary>
        /// 加载失败事件
        /// </summary>
        public const string EVENT_ERROR = "EVENT_ERROR";
        /// <summary>
        /// 资源bundle扩展名
        /// </summary>
        public const string ASSETSBUNDLE_EXT = ".zip";
        /// <summary>
        /// 网络文件路径头
        /// </summary>
        public const string WEB_HEADER = "http://";
        /// <summary>
        /// 加密后的资源数据 TextAsset 名称
        /// </summary>
        public const string ENCRYPTED_DATA = "encryptedData";

        /// <summary>
        /// Registry of all loaders, keyed by VersionVO id. Entries live until Unload removes them,
        /// so a completed id is served from memory on later Load calls.
        /// </summary>
        private static Dictionary<string, AssetsLoader> _als = new Dictionary<string, AssetsLoader>();

        /// <summary>
        /// 加载同步任务
        /// </summary>
        private WWW _loader;
        /// <summary>
        /// 加载从服务器返回的数据
        /// </summary>
        private string _text = null;
        /// <summary>
        /// 加载版本VO
        /// </summary>
        private VersionVO _versionVO = null;
        /// <summary>
        /// 是否加载完成
        /// </summary>
        private bool _isLoadComplete = false;
        /// <summary>
        /// 是否正在加载
        /// </summary>
        private bool _isLoading = false;
        /// <summary>
        /// 加载到资源ab对象
        /// </summary>
        private AssetBundle _bundle;
        /// <summary>
        /// 加载id
        /// </summary>
        private string _id;
        /// <summary>
        /// 加载成功回调
        /// </summary>
        private Action<AssetsLoader> _loadComplete;
        /// <summary>
        /// 加载失败回调
        /// </summary>
        private Action<AssetsLoader> _loadError;


        /// <summary>
        /// 加载链接 地址
        /// </summary>
        public VersionVO versionVO { get { return _versionVO; }}
        /// <summary>
        /// 是否加载完成
        /// </summary>
        public bool isLoadComplete { get { return _isLoadComplete; }}
        /// <summary>
        /// AssetBundle
        /// </summary>
        public AssetBundle bundle { get { return _bundle; } }
        /// <summary>
        /// 加载收ID编号
        /// </summary>
        public string id { get { return _id; } }

        /// <summary>
        /// 构建
        /// </summary>
        /// <param name='id'>
        /// 加载编号
        /// </param>
        public AssetsLoader(string id)
        {
            _id = id;
        }

        /// <summary>
        /// 根据加载器编号获取加载器
        /// </summary>
        /// <returns>
        /// 加载器下表
        /// </returns>
        /// <param name='id'>
        /// 加载器编号
        /// </param>
        public static AssetsLoader Get(string id)
        {
            // Returns null for unknown ids instead of creating a loader.
            if (_als.ContainsKey(id))
                return _als[id];
            return null;
        }

        /// <summary>
        /// Gets all assets loader.
        /// </summary>
        /// <returns>The all assets loader.</returns>
        public static IDictionary<string, AssetsLoader> GetAllAssetsLoader()
        {
            // Exposes the live registry itself, so a caller that changes it also changes what Load
            // and Get see.
            return _als;
        }

        /// <summary>
        /// 根据包内容查找已經加载的AssetLoader
        /// </summary>
        /// <returns>The by content name.</returns>
        /// <param name="assetsBundleContentName">Assets bundle content name.</param>
        public static AssetsLoader GetByContentName(string assetsBundleContentName)
        {
            // Linear scan in dictionary order that returns the first bundle containing the name.
            // Loaders with a null bundle are skipped, such as text loads and unfinished ones.
            foreach (AssetsLoader a in _als.Values)
            {
                if (a._bundle != null && a._bundle.Contains(assetsBundleContentName))
                {
                    return a;
                }
            }
            return null;
        }

        /// <summary>
        /// 加载
        /// </summary>
        /// <returns>
        /// AssetLoader列表
        /// </returns>
        /// <param name='items'>
        /// VersionVO
        /// </param>
        /// <param name='loadComplete'>
        /// 加载完成
        /// </param>
        public static List<AssetsLoader> Loads(IDictionary<string, VersionVO> items, Action loadComplete)
        {
            List<AssetsLoader> a = new List<AssetsLoader>();
            // Countdown shared by both local callbacks. Each success or failure decrements it, so
            // loadComplete fires once after every item has reported, whether or not some failed.
            // With an empty dictionary no callback ever runs, and loadComplete is never called.
            int count = items.Count;
            foreach (VersionVO item in items.Values)
            {
                AssetsLoader loaded = null;
                void CallBack(AssetsLoader loader)
                {
                    // Items that are already loaded are answered synchronously inside Load, so
                    // this can run before the foreach finishes.
                    count--;
                    Debug.LogError("Loads :" + loader.versionVO.url);
					if(count <= 0 && loadComplete!=null)
                    {
                        loadComplete();
                        // Cleared after the first call so that late or repeated reports cannot
                        // fire it again.
                        loadComplete = null;
                    }
                }
                void ErrorBack(AssetsLoader loader)
                {
                    count--;
                    Debug.LogError("Loads加载失败！ ：" + loader.versionVO.url);
                    if (count <= 0 && loadComplete != null)
                    {
                        loadComplete();
                        loadComplete = null;
                    }
                }
                loaded = Load(item, CallBack, ErrorBack);
                a.Add(loaded);
            }
            return a;
        }

        /// <summary>
        /// 加载
        /// </summary>
        /// <returns>
        /// AssetLoader
        /// </returns>
        /// <param name='v'>
        /// VersionVO
        /// </param>
        /// <param name='loadComplete'>
        /// 加载完成
        /// </param>
        /// <param path='loadError'>
        /// 加载错误
        /// </param>
        public static AssetsLoader Load(VersionVO v, Action<AssetsLoader> loadComplete, Action<AssetsLoader> loadError = null)
        {
            // One loader per id: a loader is created on the first request and reused afterwards.
            if (!_als.ContainsKey(v.id))
            {
                _als[v.id] = new AssetsLoader(v.id);
            }

            if (_als[v.id]._isLoading)
            {
                // A load is already in flight, so the new callbacks are chained onto the existing
                // ones instead of starting a second download. All of them fire when that load
                // ends.
                _als[v.id]._loadComplete += loadComplete;
                _als[v.id]._loadError += loadError;
                return _als[v.id];
            }
            // Replaces, rather than adds to, any callbacks left over from an earlier finished or
            // failed load.
            _als[v.id].SetLoadCallBack(loadComplete, loadError);
            // Not complete covers both never loaded and previously failed, so a failed id is
            // retried here.
            if (!_als[v.id].isLoadComplete)
            {
                _als[v.id]._Load(v);
            }
            else
            {
                if (_als[v.id].isLoadComplete)
                    loadComplete(_als[v.id]);
                EventManager.instance.DispatchEvent(_als[v.id], EVENT_COMPLETE);
            }
            return _als[v.id];
        }

        private void SetLoadCallBack(Action<AssetsLoader> loadComplete, Action<AssetsLoader> loadError = null)
        {
            _loadComplete = loadComplete;
            _loadError = loadError;
        }


        /// <summary>
        /// 释放无用的资源
        /// </summary>
        public static void UnloadUnusedAssets()
        {
            // Unity-wide call that frees unreferenced assets from every source, not only this
            // loader's bundles.
            Resources.UnloadUnusedAssets();
        }

        public static void Unloads(string[] ids, bool unloadAllLoadedObjects)
        {
            foreach (string id in ids)
            {
                Unload(id, unloadAllLoadedObjects);
            }
        }

        /// <summary>
        /// 卸载
        /// </summary>
        /// <param name='id'>
        /// 需要卸载的AssetsLoader编号
        /// </param>
        /// <param path='unloadAllLoadedObjects'>
        /// 需要卸载的AssetsLoader中加载到的所有资源
        /// </param>
        public static void Unload(string id, bool unloadAllLoadedObjects)
        {
            if (_als.ContainsKey(id))
            {
                _als[id]._Unload(unloadAllLoadedObjects);
                // Removing the entry means a later Load with this id starts a fresh loader.
                _als.Remove(id);
            }
            else
            {
                Log.Logger.Error("Unload", "Error: Not exist AssetsLoader about " + id);
            }
        }

        private void _Unload(bool unloadAllLoadedObjects)
        {
            // Cleared first so that _LoadAssets and _GetGameObjectAsync see null at their next
            // poll and stop without calling back.
            _versionVO = null;
            try
            {
                // In the encrypted case, _bundle is a separate bundle built from memory. It is
                // unloaded only when it differs from the download's bundle, so the same bundle is
                // not unloaded twice here.
                if (_bundle != null && (_loader == null || _bundle != _loader.assetBundle))
                {
                    _bundle.Unload(unloadAllLoadedObjects);
                }
                if (_loader != null && _loader.isDone && _loader.assetBundle != null)
                {
                    _loader.assetBundle.Unload(unloadAllLoadedObjects);
                    _loader.Dispose();
                }
            }catch(Exception e)
            {
                // Failures are logged and the fields below are still cleared, so the loader always
                // ends in an empty state.
                DaltaVo.LogError("  _Unload   Error   :"+e.Message);
            }

            _loadError = null;
            _loadComplete = null;
            _bundle = null;
            _loader = null;
			_text = null;
        }

        private void _Load(VersionVO v)
        {
            _versionVO = v;
            _isLoading = true;
			var prefix = _versionVO.shouldUpdate ? ZALMERIOBaseEngine.HOST : (_versionVO.existCacheVersion? ZALMERIOBaseEngine.CACHE_ASSETS_PATH: ZALMERIOBaseEngine.DATA_PATH);
            if(_versionVO.isRequiredAssets)
            {
                prefix = "file:///" + ZALMERIOBaseEngine.CACHE_ASSETS_PATH;
            }
            string uri = prefix + _versionVO.url;
            if (_versionVO.isAssetsBundle|| v.shouldUpdate)
            {
                // The version query gives each version its own URL; version 3, for example, gives
                // "...ui/main.zip?v=3". Required assets read from the cache skip it.
                if (v.shouldUpdate && !_versionVO.isRequiredAssets)
                    uri += "?v=" + _versionVO.version;
                ZALMERIOBaseEngine.instance.StartCoroutine(_LoadAssets(uri));
            }
            else
            {
                // File.ReadAllText needs a plain filesystem path, so required assets use the cache
                // path without the file URL scheme.
                ZALMERIOBaseEngine.instance.StartCoroutine(_LoadTextFromFile(_versionVO.isRequiredAssets ? ZALMERIOBaseEngine.CACHE_ASSETS_PATH + _versionVO.url : uri));
            }
        }

        private IEnumerator _LoadAssets(string fullPath)
        {
            if (Application.isEditor)
            {
                Debug.Log("_LoadAssets : " + fullPath);
            }
            if (_versionVO == null)
            {
                yield break;
            }
            if (_versionVO.isAssetsBundle)
            {
                if (_versionVO.crc > 0)
                {
                    // Unity's cache is keyed by URL and version, and a positive crc also makes
                    // Unity check the downloaded data against it.
                    _loader = WWW.LoadFromCacheOrDownload(fullPath, _versionVO.version, _versionVO.crc);
                }
                else
                {
                    _loader = WWW.LoadFromCacheOrDownload(fullPath, _versionVO.version);
                }
            }
            else
            {
                _loader = new WWW(fullPath);
            }
            // Polls once per frame. A null _loader or _versionVO means the loader was unloaded in
            // the meantime, and the coroutine ends without notice.
            while (true)
            {
                yield return 1;
                if (_loader == null)
                {
                    yield break;
                }

                if (_versionVO == null)
                {
                    yield break;
                }
                if (_loader.isDone)
                {
                    break;
                }
            }

            if (string.IsNullOrEmpty(_loader.error))
            {
                if (_versionVO.isAssetsBundle)
                {
                    if (_versionVO.isEncrypted)
                    {
						// Encrypted bundles carry their real content as the ENCRYPTED_DATA
						// TextAsset. Its bytes go through _Decrypt and are built into a second
						// bundle, which becomes _bundle while the downloaded bundle stays in
						// _loader.
						TextAsset encrypted = _loader.assetBundle.Load(ENCRYPTED_DATA, typeof(TextAsset)) as TextAsset;
                        byte[] encryptedData = encrypted.bytes;
                        byte[] decryptedData = _Decrypt(encryptedData);
                        AssetBundleCreateRequest createRequest = AssetBundle.CreateFromMemory(decryptedData);
                        yield return createRequest;
                        _bundle = createRequest.assetBundle;
                    }
                    else
                    {
                        _bundle = _loader.assetBundle;
                    }
                }

                // Non-bundle downloads leave _bundle null; their content is read later from
                // _loader through GetText or GetBytes.
                _isLoading = false;
                _isLoadComplete = true;
                if (_loadComplete != null)
                {
                    _loadComplete(this);
                }
                EventManager.instance.DispatchEvent(this, EVENT_COMPLETE);
            }
            else
            {
                // _isLoadComplete stays false, so the next Load for this id starts over.
                _isLoading = false;
                Log.Logger.Error("_LoadAssets", "Error: Load asset error with url: " + fullPath + " - " + _loader.error);
                if (_loadError != null)
                {
                    _loadError(this);
                }
                EventManager.instance.DispatchEvent(this, EVENT_ERROR);
            }
        }

        private IEnumerator _LoadTextFromFile(string fullPath)
        {
            // Waiting until the end of the frame makes the callbacks run after Load has returned
            // the loader to its caller, as on the asynchronous bundle path.
            yield return new WaitForEndOfFrame();
            _isLoading = false;
            try
            {
                _text = File.ReadAllText(fullPath);

                // An empty file counts as a failure, and _isLoadComplete stays false.
                if (string.IsNullOrEmpty(_text))
                {
                    Log.Logger.Error("_LoadAssets", "Error: Load asset error with url: " + fullPath + " - no content");
                    if (_loadError != null)
                    {
                        _loadError(this);
                    }
                    EventManager.instance.DispatchEvent(this, EVENT_ERROR);
                }
                else
                {
                    _isLoadComplete = true;
                    if (_loadComplete != null)
                    {
                        _loadComplete(this);
                    }
                    EventManager.instance.DispatchEvent(this, EVENT_COMPLETE);
                }
            }
            catch (Exception e)
            {
                Log.Logger.Error("_LoadAssets", "Error: Load asset error with url: " + fullPath + " - " + e.Message);
                if (_loadError != null)
                {
                    _loadError(this);
                }
                EventManager.instance.DispatchEvent(this, EVENT_ERROR);
            }
        }

        public string GetLoaderError()
        {
            if (_loader != null)
            {
                // Text-file loads have no WWW, so they report an empty string here.
                return _loader.error;
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取加载进度
        /// </summary>
        /// <returns>
        /// 加载进度
        /// </returns>
        public float GetProgress()
        {
            if (_loader != null)
            {
                // Progress comes from the WWW request, so text-file loads report 0 throughout.
                return _loader.progress;
            }
            return 0f;
        }

        /// <summary>
        /// 获取文件大小
        /// </summary>
        /// <returns>
        /// 文件大小
        /// </returns>
        public int GetSize()
        {
            if (_loader != null)
            {
                return _loader.size;
            }
            return 0;
        }

        /// <summary>
        /// 获取已经下载到的字节数
        /// </summary>
        /// <returns>
        /// 已经下载到的字节数
        /// </returns>
        public int GetBytesDownloaded()
        {
            if (_loader != null)
            {
                return _loader.bytesDownloaded;
            }
            return 0;
        }

        /// <summary>
        /// 获取下载下来的字节流数据
        /// </summary>
        /// <returns>字节流数据</returns>
        public byte[] GetBytes()
        {
            if (_loader != null)
            {
                // Prefers the WWW download. Text-file loads have no _loader and fall back to the
                // text that was read, encoded as UTF-8. Returns null when neither exists.
                return _loader.bytes;
            }
            else if (!string.IsNullOrEmpty(_text))
                return Encoding.UTF8.GetBytes(_text);
            return null;
        }

        /// <summary>
        /// 获取下载下来的文本数据
        /// </summary>
        /// <returns>文本数据</returns>
        public string GetText()
        {
            if (_loader != null)
            {
                return _loader.text;
            }
            else
                return _text;
        }

        /// <summary>
        /// 获取资源对象
        /// </summary>
        /// <returns>资源对象</returns>
        /// <param name="name">对象名称</param>
        /// <param name="type">类型</param>
        public UnityEngine.Object GetAsset(string name, Type type)
        {
            // Returns null when no bundle is loaded or the name is empty.
            if (_bundle != null && !string.IsNullOrEmpty(name))
            {
                return _bundle.Load(name, type);
            }
            return null;
        }

        public GameObject GetPrefab(string name)
        {
            if (_bundle != null && !string.IsNullOrEmpty(name))
            {
                return _bundle.Load(name, typeof(GameObject)) as GameObject;
            }
            return null;
        }

        /// <summary>
        /// 获取Unity GameObject对象(编辑器加载方式)
        /// </summary>
        /// <returns>Unity GameObject对象</returns>
        /// <param name="name">Unity GameObject对象名称</param>
        public GameObject GetGameObject(string name)
        {
            GameObject go = GetPrefab(name);
            if (go != null)
            {
                // Each call clones the prefab, so the caller owns the returned instance and must
                // destroy it.
                return UnityEngine.Object.Instantiate(go) as GameObject;
            }
            return null;
        }

        public delegate void OnGetObjectComplete(UnityEngine.Object go);

        public void GetObjectAsync(string name, OnGetObjectComplete onComplete)
        {
            if (_bundle == null)
            {
                // Reports null at once when no bundle is loaded, so the callback always runs in
                // that case.
                onComplete(null);
                return;
            }
            ZALMERIOBaseEngine.instance.StartCoroutine(_GetGameObjectAsync(name, onComplete));
        }

        private IEnumerator _GetGameObjectAsync(string name, OnGetObjectComplete onComplete)
        {
            AssetBundleRequest request = _bundle.LoadAsync(name, typeof(UnityEngine.Object));
            while (true)
            {
                yield return 1;
                // Stops without calling onComplete if the loader is unloaded while the request is
                // running.
                if (_loader == null)
                {
                    yield break;
                }

                if (_bundle == null)
                {
                    yield break;
                }

                if (_versionVO == null)
                {
                    yield break;
                }
                if (request.isDone)
                {
                    break;
                }
            }
            if (onComplete != null)
            {
                onComplete(request == null ? null : request.asset);
                onComplete = null;
            }
        }

        /// <summary>
        /// 获取字节流(二进制) 需要在编辑器里设置好相关参数
        /// </summary>
        /// <returns>字节流</returns>
        /// <param name="name">名称</param>
        public byte[] GetBytes(string name)
        {
            if (_bundle != null && !string.IsNullOrEmpty(name))
            {
                // Reads the TextAsset of that name from the loaded bundle and returns its raw
                // bytes.
                TextAsset textAsset = _bundle.Load(name, typeof(TextAsset)) as TextAsset;
                return textAsset.bytes;
            }
            return null;
        }

        /// <summary>
        /// 从AssetsBundle中获取所有脚本数据，使用反射机制获取所需实例对象
        /// </summary>
        /// <returns>反射对象</returns>
        /// <param name="AssetName">AssetsBundle中脚本类型名称（文件名）</param>
        /// <param name="name">脚本class名称</param>
        public Type GetComponent(string name, string assetName)
        {
            byte[] bytes = GetBytes(assetName);
            if (bytes != null)
            {
                try
                {
                    // The TextAsset bytes are loaded as a managed assembly, and the class is
                    // looked up by its full name. A missing type returns null, and load failures
                    // are logged at debug level and also return null.
                    Assembly aa = Assembly.Load(bytes);
                    Type refT = aa.GetType(name);
                    return refT;
                }
                catch (Exception e)
                {
                    Log.Logger.Debug(string.Empty, "Error: " + e.Message);
                }
            }
            return null;
        }

        byte[] _Decrypt(byte[] bytes)
        {
            return bytes;
        }
    }
}
