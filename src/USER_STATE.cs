/// <summary>
/// FriendInfo.status: 0 is offline, any other value online (Socia_NewPlayerInfoBT).
/// </summary>
public enum USER_STATE
{
    OFFLINE = 0,
}
