/// <summary>
/// The iOS channel the build is for (Engine.iosType): none (Null, a build for another platform),
/// the App Store (iphoneios) or a jailbreak store.
/// </summary>
public enum IOSType
{
    Null,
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
