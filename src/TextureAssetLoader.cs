using PrireLin.Managers;
using UnityEngine;

/// <summary>
/// Shows a texture from the resource bundles on this object's UITexture: SetAsset asks
/// AniResManager for it (bundle and asset named alike) and shows it as soon as it is loaded.
/// </summary>
public class TextureAssetLoader : MonoBehaviour
{
    private string _assetName;

    public void SetAsset(string assetName)
    {
        _assetName = assetName;
        if (string.IsNullOrEmpty(assetName))
        {
            SetTexture(null);
            return;
        }
        string requested = assetName;
        Texture tex = ManagerTemplate<AniResManager>.instance.GetTexture(assetName, assetName, delegate
        {
            // A later SetAsset wins over a load that finishes afterwards.
            if (_assetName == requested)
            {
                SetTexture(ManagerTemplate<AniResManager>.instance.GetTexture(requested, requested, null));
            }
        });
        if (tex != null)
        {
            SetTexture(tex);
        }
    }

    public void SetTexture(Texture tex)
    {
        UITexture uiTexture = GetComponent<UITexture>();
        if (uiTexture != null)
        {
            uiTexture.mainTexture = tex;
        }
    }
}
