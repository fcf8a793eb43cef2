using PrireLin.Managers;
using UnityEngine;

/// <summary>
/// Shows a sprite from an atlas in the resource bundles on this object's UISprite: SetAsset asks
/// AniResManager for the atlas and sets atlas, sprite and colour once it is loaded.
/// </summary>
public class SpriteAtlasLoader : MonoBehaviour
{
    private string _loaderName;
    private string _atlasName;
    private string _spriteName;
    private Color _color = Color.white;

    public void SetAsset(string loaderName, string atlasName, string spriteName)
    {
        SetAsset(loaderName, atlasName, spriteName, Color.white);
    }

    public void SetAsset(string loaderName, string atlasName, string spriteName, Color color)
    {
        _loaderName = loaderName;
        _atlasName = atlasName;
        _spriteName = spriteName;
        _color = color;
        string key = loaderName + "/" + atlasName + "/" + spriteName;
        UIAtlas atlas = ManagerTemplate<AniResManager>.instance.GetSpriteAtlasAsset(loaderName, atlasName, delegate
        {
            if (key == _loaderName + "/" + _atlasName + "/" + _spriteName)
            {
                Apply(ManagerTemplate<AniResManager>.instance.GetSpriteAtlasAsset(_loaderName, _atlasName, null));
            }
        });
        if (atlas != null)
        {
            Apply(atlas);
        }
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

    private void Apply(UIAtlas atlas)
    {
        UISprite sprite = GetComponent<UISprite>();
        if (sprite == null || atlas == null)
        {
            return;
        }
        sprite.atlas = atlas;
        sprite.spriteName = _spriteName;
        sprite.color = _color;
    }
}
