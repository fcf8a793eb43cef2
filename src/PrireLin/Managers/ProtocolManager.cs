/*
 * Binds each message code to the body type its command class declares, and keeps the listeners for
 * each code. Outgoing bodies go straight to SocketManager. SocketManager.Update passes each
 * received frame to Receive, which looks up the body type, decodes the bytes with ProtocolCodec
 * and calls the code's listeners in the order they were added. Init must have registered the
 * commands first, or no body gets decoded.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using PrireLin.Net.Protocol;

namespace PrireLin.Managers
{
    /// <summary>
    /// Message codes to body types (from the [Cmd] command classes) and to listeners. Sends through
    /// SocketManager; a message that arrives is decoded and each listener of its code gets
    /// (result, body): result 0 with the decoded body, 1 with null when the body did not decode.
    /// </summary>
    public class ProtocolManager
    {
        private static ProtocolManager _instance;
        public static ProtocolManager instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ProtocolManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Message code to its command, which supplies the result type used for decoding.
        /// </summary>
        private readonly Dictionary<int, Command> _commands = new Dictionary<int, Command>();
        /// <summary>
        /// Message code to its listeners, kept in the order they were added.
        /// </summary>
        private readonly Dictionary<int, List<EventListener>> _listeners = new Dictionary<int, List<EventListener>>();

        public void Init(Assembly assembly)
        {
            // Every non-abstract [Cmd] command class in the given assembly is created and
            // registered.
            foreach (Command cmd in ProtocolCodec.ReadCommands(assembly))
            {
                AddCommand(cmd);
            }
        }

        /// <summary>
        /// A code stands for one body type: a second binding of it to another type is refused.
        /// </summary>
        public void AddCommand(Command cmd)
        {
            Command old;
            // Binding a code again to the same type replaces the command without an error.
            if (_commands.TryGetValue(cmd.code, out old) && old.resultType != cmd.resultType)
            {
                Debug.LogError("ProtocolManager: code " + cmd.code + " is bound to " + old.resultType + ", not to " + cmd.resultType);
                return;
            }
            _commands[cmd.code] = cmd;
        }

        public Type GetResultType(int code)
        {
            Command cmd;
            return _commands.TryGetValue(code, out cmd) ? cmd.resultType : null;
        }

        public void AddProtocolListener(int code, EventListener listener)
        {
            List<EventListener> list;
            if (!_listeners.TryGetValue(code, out list))
            {
                list = new List<EventListener>();
                _listeners[code] = list;
            }
            // Adding the same listener twice keeps one entry, so it is called once per message.
            if (!list.Contains(listener))
            {
                list.Add(listener);
            }
        }

        public void RemoveProtocolListener(int code, EventListener listener)
        {
            List<EventListener> list;
            if (_listeners.TryGetValue(code, out list))
            {
                // A code or listener that was never added is ignored.
                list.Remove(listener);
            }
        }

        public static void AddListener(int code, EventListener listener)
        {
            instance.AddProtocolListener(code, listener);
        }

        public static void RemoveListener(int code, EventListener listener)
        {
            instance.RemoveProtocolListener(code, listener);
        }

        public static void Send(int code, object body)
        {
            instance.SendMessage(code, body);
        }

        public void SendMessage(int code, object body = null)
        {
            SocketManager.instance.SendMessage(code, body);
        }

        public void SendMessage<T>(int code, T body)
        {
            SocketManager.instance.SendMessage(code, body);
        }

        /// <summary>
        /// Main thread (SocketManager.Update): decodes a message and calls its listeners.
        /// </summary>
        public void Receive(int code, byte[] data)
        {
            int result = 0;
            object body = null;
            try
            {
                // A code with no registered command gets a null type, so DecodeBody returns null
                // and listeners still get result 0 with a null body.
                body = ProtocolCodec.DecodeBody(GetResultType(code), data);
            }
            catch (Exception e)
            {
                result = 1;
                Debug.LogError("ProtocolManager: message " + code + " did not decode: " + e.Message);
            }
            List<EventListener> list;
            // A message nobody listens to is still decoded, which is why decode errors get logged
            // even here.
            if (!_listeners.TryGetValue(code, out list))
            {
                return;
            }
            // Iterates over a copy, so a listener may add or remove listeners of this code while
            // the message is being handed out.
            foreach (EventListener listener in list.ToArray())
            {
                // A listener that throws is logged and the remaining listeners still run.
                try
                {
                    listener(result, body);
                }
                catch (Exception e)
                {
                    Debug.LogError("ProtocolManager: listener of " + code + ": " + e);
                }
            }
        }
    }
}
