using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Loads a file through a local cache: a file already cached is read from disk; otherwise it is
/// downloaded, written to the cache and then handed over. A subclass gives the paths and takes
/// the loaded file in LoadComp.
/// </summary>
public abstract class CacheLoader : MonoBehaviour
{
    protected abstract void LoadComp(WWW request);

    protected abstract string GetLocalPath(string fileName);

    protected abstract string WWWPath();

    protected virtual string GetWWWPath(string filePath, string fileName)
    {
        return WWWPath() + filePath + fileName;
    }

    public void StartLoad(string filePath, string fileName)
    {
        StartCoroutine(Load(filePath, fileName));
    }

    private IEnumerator Load(string filePath, string fileName)
    {
        string localPath = GetLocalPath(fileName);
        bool isCached = File.Exists(localPath);
        WWW request = new WWW(isCached ? "file://" + localPath : GetWWWPath(filePath, fileName));
        yield return request;
        if (!string.IsNullOrEmpty(request.error))
        {
            Debug.LogError("CacheLoader: " + request.error);
            yield break;
        }
        if (!isCached)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(localPath));
            File.WriteAllBytes(localPath, request.bytes);
        }
        LoadComp(request);
    }
}
