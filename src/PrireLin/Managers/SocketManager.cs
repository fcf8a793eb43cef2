/*
 * Keeps the game's single TCP connection and moves everything the network threads produce onto the
 * main thread. Connect opens a socket asynchronously. On success, a background reader thread cuts
 * the stream into frames. Connect, close and frame items all go into one locked queue, each tagged
 * with the socket it came from. Update drains that queue each tick, drops items from any socket
 * that is no longer current, and then raises events or hands frames to ProtocolManager. Sending
 * happens on the caller's thread, and only once Update has seen the connect.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using PrireLin.Interfaces;
using PrireLin.Net.Protocol;
using PrireLin.Net.Sockets;

namespace PrireLin.Managers
{
    /// <summary>
    /// The game's one TCP connection. A reader thread cuts the stream into frames (ProtocolCodec)
    /// and queues them with the connect and close events; Update, ticked by the engine, hands them
    /// on in the frame loop: events through EventManager (context: this instance), messages to
    /// ProtocolManager. Close is the game's own and raises no event.
    /// </summary>
    public class SocketManager : ITickObject
    {
        /// <summary>
        /// The event names are those of SocketEvent, so listeners may use either name.
        /// </summary>
        public const string SOCKET_CONNECT = SocketEvent.SOCKET_CONNECT;
        public const string SOCKET_CLOSE = SocketEvent.SOCKET_CLOSE;
        public const string SOCKET_ERROR = SocketEvent.SOCKET_ERROR;
        public const string DISCONNECT_SHOW_PANEL = "DISCONNECT_SHOW_PANEL";

        private static SocketManager _instance;
        public static SocketManager instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SocketManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// The current socket. Queued items are matched against it, so replacing or clearing it
        /// makes older items stale.
        /// </summary>
        private Socket _socket;
        /// <summary>
        /// Read and written only on the main thread; the network threads change it only through the
        /// queue.
        /// </summary>
        private SocketState _state = SocketState.Closed;
        private bool _ticked;
        // Items of the current socket: a string event name or a {code, body} pair.
        private readonly Queue<KeyValuePair<Socket, object>> _incoming = new Queue<KeyValuePair<Socket, object>>();
        /// <summary>
        /// Guards _incoming, which the reader thread, the connect callback and the main thread all
        /// use.
        /// </summary>
        private readonly object _lock = new object();

        public bool IsConnecting
        {
            get { return _state == SocketState.Connecting; }
        }

        public bool IsConnected
        {
            get { return _state == SocketState.Connected; }
        }

        public void Init()
        {
            // Registers with the engine's tick only once, however often Init is called.
            if (!_ticked)
            {
                _ticked = true;
                ZALMERIOBaseEngine.AddTickObject(this);
            }
        }

        public void Connect(string ip, int port)
        {
            // Closing first clears _socket, so anything still queued from the previous connection
            // is skipped by Update.
            Close();
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
            _socket = socket;
            // Stays Connecting until Update dequeues SOCKET_CONNECT. SendMessage drops messages
            // until then.
            _state = SocketState.Connecting;
            try
            {
                // The socket travels as the async state, so the callback tags its items with the
                // socket it belongs to, even if Connect has been called again meanwhile.
                socket.BeginConnect(ip, port, OnConnected, socket);
            }
            catch (Exception e)
            {
                Debug.LogError("SocketManager.Connect " + ip + ":" + port + " " + e.Message);
                // A connect that cannot even start is still reported through the queue, so
                // SOCKET_CLOSE reaches listeners on the main thread.
                Enqueue(socket, SOCKET_CLOSE);
            }
        }

        private void OnConnected(IAsyncResult ar)
        {
            // Runs on a thread-pool thread, so it only queues items and never touches _state.
            Socket socket = (Socket)ar.AsyncState;
            try
            {
                socket.EndConnect(ar);
            }
            catch (Exception e)
            {
                Debug.LogError("SocketManager: connect failed " + e.Message);
                Enqueue(socket, SOCKET_CLOSE);
                return;
            }
            Enqueue(socket, SOCKET_CONNECT);
            // One reader per connection. As a background thread, it does not keep the process
            // alive.
            Thread reader = new Thread(() => Receive(socket));
            reader.IsBackground = true;
            reader.Start();
        }

        private void Receive(Socket socket)
        {
            byte[] buffer = new byte[64 * 1024];
            int count = 0;
            try
            {
                while (true)
                {
                    // The buffer is full but still holds no whole frame, so it doubles: 64 KiB
                    // becomes 128 KiB. This lets a frame larger than the buffer still arrive.
                    if (count == buffer.Length)
                    {
                        Array.Resize(ref buffer, buffer.Length * 2);
                    }
                    int n = socket.Receive(buffer, count, buffer.Length - count, SocketFlags.None);
                    // Zero bytes means the peer closed the stream; the loop ends and SOCKET_CLOSE
                    // is queued.
                    if (n <= 0)
                    {
                        break;
                    }
                    count += n;
                    int code;
                    byte[] body;
                    int used;
                    // Takes every whole frame now in the buffer and slides the remainder to the
                    // front. For example, with count 20 and a 12-byte frame, count becomes 8 and
                    // bytes 12..19 move to 0..7.
                    while ((used = ProtocolCodec.ReadFrame(buffer, count, out code, out body)) > 0)
                    {
                        Enqueue(socket, new KeyValuePair<int, byte[]>(code, body));
                        count -= used;
                        Buffer.BlockCopy(buffer, used, buffer, 0, count);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors from a socket that is no longer current are not logged, because Close on
                // the main thread ends that socket's blocking receive.
                if (socket == _socket)
                {
                    Debug.LogError("SocketManager: receive " + e.Message);
                }
            }
            // Queued however the loop ended. Update ignores it when the socket is no longer
            // current.
            Enqueue(socket, SOCKET_CLOSE);
        }

        private void Enqueue(Socket socket, object item)
        {
            lock (_lock)
            {
                _incoming.Enqueue(new KeyValuePair<Socket, object>(socket, item));
            }
        }

        public void SendMessage(int code, object body = null)
        {
            if (_state != SocketState.Connected)
            {
                Debug.LogWarning("SocketManager: not connected, message " + code + " dropped");
                return;
            }
            try
            {
                // The send is synchronous on the caller's thread. The timestamp and the code list
                // are recorded only after Send returns without throwing.
                _socket.Send(ProtocolCodec.EncodeFrame(code, body));
                TimeManager time = TimeManager.instance;
                time.CurPackageOutTime = time.CurLocalTimeSec();
                Remember(time.CurPackageOutCode, code);
            }
            catch (SocketException e)
            {
                Debug.LogError("SocketManager: send " + code + " " + e.Message);
                // The failure is only queued. The close and its event happen in the next Update,
                // on the main thread.
                Enqueue(_socket, SOCKET_CLOSE);
            }
        }

        public void Close()
        {
            // The fields are cleared before the socket is shut down, so every item still queued
            // for it becomes stale at once.
            Socket socket = _socket;
            _socket = null;
            _state = SocketState.Closed;
            if (socket != null)
            {
                try
                {
                    // Shutdown can throw, for example on a socket that never connected; the error
                    // is ignored so that Close still runs.
                    socket.Shutdown(SocketShutdown.Both);
                }
                catch (Exception)
                {
                }
                socket.Close();
            }
        }

        /// <summary>
        /// Keeps the last five codes, oldest first. Adding a sixth code removes the first.
        /// </summary>
        private static void Remember(List<long> codes, int code)
        {
            codes.Add(code);
            if (codes.Count > 5)
            {
                codes.RemoveAt(0);
            }
        }

        /// <summary>
        /// Main thread: hands on what the reader queued, skipping what a closed socket left.
        /// </summary>
        public void Update()
        {
            // Drains the whole queue each tick. The lock is held only for the dequeue, so handlers
            // run without blocking the reader thread.
            while (true)
            {
                KeyValuePair<Socket, object> item;
                lock (_lock)
                {
                    if (_incoming.Count == 0)
                    {
                        return;
                    }
                    item = _incoming.Dequeue();
                }
                // Skips stale items, and all items once Close has cleared _socket.
                if (item.Key != _socket || _socket == null)
                {
                    continue;
                }
                string evt = item.Value as string;
                try
                {
                    if (evt == SOCKET_CONNECT)
                    {
                        // The state becomes Connected before the event, so SOCKET_CONNECT
                        // listeners can send right away.
                        _state = SocketState.Connected;
                        TimeManager.instance.CurPackageInTime = TimeManager.instance.CurLocalTimeSec();
                        EventManager.instance.TriggerEvent(this, SOCKET_CONNECT);
                    }
                    else if (evt == SOCKET_CLOSE)
                    {
                        // Close runs before the event, so listeners already see IsConnected false
                        // and may call Connect again.
                        Close();
                        EventManager.instance.TriggerEvent(this, SOCKET_CLOSE);
                    }
                    else
                    {
                        // Any item that is not an event name is the {code, body} pair queued by
                        // Receive.
                        KeyValuePair<int, byte[]> msg = (KeyValuePair<int, byte[]>)item.Value;
                        TimeManager time = TimeManager.instance;
                        time.CurPackageInTime = time.CurLocalTimeSec();
                        Remember(time.CurPackageInCode, msg.Key);
                        ProtocolManager.instance.Receive(msg.Key, msg.Value);
                    }
                }
                catch (Exception e)
                {
                    // One failing item is logged and the rest of the queue is still handed on.
                    Debug.LogError("SocketManager: " + e);
                }
            }
        }
    }
}
