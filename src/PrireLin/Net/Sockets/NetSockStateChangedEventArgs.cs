/*
 * Holds a socket state change: the new state that was entered and the previous state that was
 * left.
 */
namespace PrireLin.Net.Sockets
{
    public class NetSockStateChangedEventArgs
    {
        public SocketState NewState;
        public SocketState PrevState;
        public NetSockStateChangedEventArgs(SocketState newState, SocketState prevState)
        {
            NewState = newState;
            PrevState = prevState;
        }
 

    }
}
