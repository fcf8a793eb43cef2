/*
 * At start, asks the font to add every character of the text asset to its texture.
 */
using UnityEngine;

public class DynamicFontFixer : MonoBehaviour
{
    public Font font;
    public TextAsset text;
    static bool isFixed;
    // Use this for initialization
    void Start()
    {
        DynamicFontProblemFix();

    }

    void DynamicFontProblemFix()
    {
        font.RequestCharactersInTexture(text.text);
    }
}
