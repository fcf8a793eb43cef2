using UnityEngine;

/// <summary>
/// Puts a sprite of an atlas in the resource bundles on the UISprite beside it: the atlas is
/// loaded through AniResManager and the sprite is set once it is ready.
/// </summary>
public class SpriteAtlasLoader : MonoBehaviour
{
    private string _loaderName;
    private string _atlasName;
    private string _iconName;
    private Color _color = Color.white;

    public void SetAsset(string loaderName, string atlasName, string iconName)
    {
        SetAsset(loaderName, atlasName, iconName, _color);
    }

    public void SetAsset(string loaderName, string atlasName, string iconName, Color color)
    {
        _loaderName = loaderName;
        _atlasName = atlasName;
        _iconName = iconName;
        _color = color;
        Apply();
    }

    public void SetColor(Color color)
    {
        _color = color;
        UISprite sprite = GetComponent<UISprite>();
        if (sprite != null)
        {
            sprite.color = color;
        }
    }

    void Apply()
    {
        string iconName = _iconName;
        UIAtlas atlas = AniResManager.instance.GetSpriteAtlasAsset(_loaderName, _atlasName, () =>
        {
            if (this != null && _iconName == iconName)
            {
                Apply();
            }
        });
        UISprite sprite = GetComponent<UISprite>();
        if (atlas == null || sprite == null)
        {
            return;
        }
        sprite.atlas = atlas;
        sprite.spriteName = _iconName;
        sprite.color = _color;
    }
}
