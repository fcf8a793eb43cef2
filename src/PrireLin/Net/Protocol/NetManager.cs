/*
 * Holds a single static EventListener, sendFunction, shared across the program and null until some
 * caller assigns it.
 */
using System.Net.Sockets;
using System.Timers;

using UnityEngine;

using PrireLin.Log;
using PrireLin.Loader;
using PrireLin.Managers;
using PrireLin.Net.Protocol;
using PrireLin.Socials;
using PrireLin.Utility;

namespace PrireLin.Net.Protocol
{
    public class NetManager
    {
        public static EventListener sendFunction;
    }
}
