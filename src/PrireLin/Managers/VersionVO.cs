using System;

namespace PrireLin.Managers
{
    /// <summary>
    /// One entry of the resource version list: an item of version.txt read by VersionManager,
    /// and what AssetsLoader loads (its url is relative to the host, cache or data path).
    /// </summary>
    public class VersionVO
    {
        public string id;
        public string url;
        public int version;
        public uint crc;
        public bool shouldUpdate;
        public bool existCacheVersion;
        public bool isAssetsBundle;
        public bool isRequiredAssets;
        public bool isEncrypted;
    }
}
