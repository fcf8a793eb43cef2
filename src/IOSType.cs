/// <summary>
/// The iOS channel the build is for (Engine.iosType): the App Store (iphoneios) or a
/// jailbreak store.
/// </summary>
public enum IOSType
{
    iphoneios,
    pp,
    ky,
    tbt,
    i4,
    ip,
    ts,
    xy,
    g1,
}
