using UnityEngine;

/// <summary>
/// Puts a texture of the resource bundles on the UITexture beside it: SetAsset names the
/// resource (loaded through AniResManager, applied when ready); SetTexture sets one directly.
/// </summary>
public class TextureAssetLoader : MonoBehaviour
{
    private string _resId = string.Empty;

    public void SetAsset(string resId)
    {
        _resId = resId;
        Apply();
    }

    public void SetTexture(Texture texture)
    {
        _resId = string.Empty;
        UITexture uiTexture = GetComponent<UITexture>();
        if (uiTexture != null)
        {
            uiTexture.mainTexture = texture;
        }
    }

    void Apply()
    {
        if (string.IsNullOrEmpty(_resId))
        {
            return;
        }
        string resId = _resId;
        Texture texture = AniResManager.instance.GetTexture(resId, resId, () =>
        {
            if (this != null && _resId == resId)
            {
                Apply();
            }
        });
        if (texture != null)
        {
            SetTexture(texture);
            _resId = resId;
        }
    }
}
