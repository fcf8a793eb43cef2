using UnityEngine;

/// <summary>
/// Puts a texture from Resources (folder + name) on the UITexture beside it.
/// </summary>
public class TextureLoader : MonoBehaviour
{
    public void SetTexture(string folder, string name)
    {
        UITexture uiTexture = GetComponent<UITexture>();
        if (uiTexture != null)
        {
            uiTexture.mainTexture = Resources.Load(folder + name, typeof(Texture)) as Texture;
        }
    }
}
