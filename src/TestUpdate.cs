/*
 * Flips a texture between white and black every 2 seconds, starting 1 second after first init.
 */
using UnityEngine;

public class TestUpdate : Panel
{
    public UITexture tex;

    protected override void _FirstInit()
    {
        this.CancelInvoke();
        InvokeRepeating("UpdateTextureColor", 1, 2);
    }

    public void UpdateTextureColor()
    {
        tex.color = tex.color == Color.white ? Color.black : Color.white;
    }
}
