/// <summary>
/// FriendInfo.group_type: 1 is a friend (SocialManager puts the other groups in its enemy list).
/// </summary>
public enum FRIEND_TYPE
{
    FRIEND = 1,
}
