using UnityEngine;

/// <summary>
/// The name, title and blood bar above an avatar, as PlayerView drives it.
/// </summary>
public interface IAvatarHeader
{
    void InitHeader(PlayerVO data);

    void UpdateBlood();

    void UpdatePlayerName(string suffix = "");

    void UpdateTitleHeader();

    void ResetHeader();

    void SetColor(Color color);
}
