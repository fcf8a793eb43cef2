using UnityEngine;

/// <summary>
/// Shows a texture from Resources (a folder and a name) on this object's UITexture.
/// </summary>
public class TextureLoader : MonoBehaviour
{
    public void SetTexture(string path, string name)
    {
        UITexture uiTexture = GetComponent<UITexture>();
        if (uiTexture != null)
        {
            uiTexture.mainTexture = Resources.Load(path + name, typeof(Texture)) as Texture;
        }
    }
}
