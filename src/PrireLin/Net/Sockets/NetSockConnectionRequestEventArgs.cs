/*
 * Holds the socket of a client that is asking to connect; it is passed with the connection-request
 * event.
 */
using System.Net.Sockets;

namespace PrireLin.Net.Sockets
{
    public class NetSockConnectionRequestEventArgs
    {
        public System.Net.Sockets.Socket Client;
        public NetSockConnectionRequestEventArgs(System.Net.Sockets.Socket client)
        {
            Client = client;
        }
    }
}
