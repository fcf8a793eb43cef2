using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Loads a file through a local cache: a file already in the cache (GetLocalPath) is read from
/// there, another is downloaded from GetWWWPath and saved to the cache first. LoadComp gets the
/// finished request.
/// </summary>
public abstract class CacheLoader : MonoBehaviour
{
    protected void StartLoad(string filePath, string fileName)
    {
        StartCoroutine(Load(filePath, fileName));
    }

    IEnumerator Load(string filePath, string fileName)
    {
        string localPath = GetLocalPath(fileName);
        bool isCached = File.Exists(localPath);
        WWW request = new WWW(isCached ? "file://" + localPath : GetWWWPath(filePath, fileName));
        yield return request;
        if (!string.IsNullOrEmpty(request.error))
        {
            DaltaVo.LogError("CacheLoader: " + request.url + " " + request.error);
            yield break;
        }
        if (!isCached)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(localPath));
            File.WriteAllBytes(localPath, request.bytes);
        }
        LoadComp(request);
    }

    protected abstract void LoadComp(WWW request);

    protected virtual string GetLocalPath(string fileName)
    {
        return Application.persistentDataPath + "/" + fileName;
    }

    protected virtual string WWWPath()
    {
        return string.Empty;
    }

    protected virtual string GetWWWPath(string filePath, string fileName)
    {
        return WWWPath() + filePath + fileName;
    }
}
