/// <summary>
/// The result a protocol listener gets with a message (args[0]): 0 when the message arrived and
/// decoded.
/// </summary>
public enum GErrorCode
{
    ERRNO_SUCCESS = 0,
}

/// <summary>
/// The same listener result as the PK mode manager names it.
/// </summary>
public enum ErrorType
{
    PROTOCAL_ERROR_NO = 0,
}

/// <summary>
/// The result field of a response: 0 is success.
/// </summary>
public enum ErrorCode
{
    SUCCESS = 0,
}
