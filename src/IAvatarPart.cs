using UnityEngine;

/// <summary>
/// One drawn part of an avatar (body, weapon, wing, pet) as PlayerView drives it.
/// </summary>
public interface IAvatarPart
{
    void InitPart(PlayerVO data);

    void UpdatePart(long configID);

    void SetColor(Color color);

    void SetDepth(float posZ);

    void ResetPart();

    string AniResId();
}
