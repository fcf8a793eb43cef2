/// <summary>
/// The server settings group that ServerInfoConfig reads (by its name in the settings text) and
/// that Engine selects.
/// </summary>
public enum ServerInfoType
{
    ZALMERIO_INNER,
    ZALMERIO_OUT,
    TEST,
    PT,
    WYR,
    IOS,
    IOS_ONESDK,
}
