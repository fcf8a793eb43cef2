/*
 * Holds a text reason that describes why a socket disconnected.
 */
namespace PrireLin.Net.Sockets
{
    public class NetSocketDisconnectedEventArgs
    {
        public string Reason;
        public NetSocketDisconnectedEventArgs(string reason)
        {
            Reason = reason;
        }
    }
}
