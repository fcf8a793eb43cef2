/// <summary>
/// State of the game socket, carried by NetSockStateChangedEventArgs.
/// </summary>
public enum SocketState
{
    Closed,
    Connecting,
    Connected,
    Closing,
}
