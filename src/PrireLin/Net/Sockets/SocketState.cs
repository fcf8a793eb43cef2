namespace PrireLin.Net.Sockets
{
    /// <summary>
    /// States of the game's socket connection.
    /// </summary>
    public enum SocketState
    {
        Closed,
        Connecting,
        Connected,
    }
}
