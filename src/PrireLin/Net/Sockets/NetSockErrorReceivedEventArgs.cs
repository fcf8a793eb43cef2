/*
 * Holds a caught exception and a string that names the function where the exception occurred.
 */
using System;

namespace PrireLin.Net.Sockets
{
    public class NetSockErrorReceivedEventArgs
    {
        public string Function;
        public Exception Exception;

        public NetSockErrorReceivedEventArgs(string function, Exception ex)
        {
            Function = function;
            Exception = ex;
        }

    }
}
