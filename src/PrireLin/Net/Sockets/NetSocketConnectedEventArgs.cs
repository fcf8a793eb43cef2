/*
 * Holds the IP address that is reported when a socket connects.
 */
using System.Net;

namespace PrireLin.Net.Sockets
{
    public class NetSocketConnectedEventArgs
    {
        public IPAddress SourceIP;
        public NetSocketConnectedEventArgs(IPAddress ip)
        {
            SourceIP = ip;
        }
    }
}
