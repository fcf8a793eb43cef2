/*
 * Defines string constants that name the socket events for data, connect, close, error and state
 * changes, so the same names can be used wherever those events are referred to.
 */
using UnityEngine;

namespace PrireLin.Net.Sockets
{
    public class SocketEvent
    {
        public const string SOCKET_DATA = "SOCKET_DATA";
        public const string SOCKET_CONNECT = "SOCKET_CONNECT";
        public const string SOCKET_CLOSE = "SOCKET_CLOSE";
        public const string SOCKET_ERROR = "SOCKET_ERROR";
        public const string SOCKET_STATE = "SOCKET_STATE";
    }
}
