// Stand-in for the game's server: listens on 127.0.0.1, decodes each request with the game's own
// codec (PrireLin.Net.Protocol.ProtocolCodec), prints it, and answers as the script says.
// Script (JSON): { "port": 7304,
//   "onConnect": [ { "code": C, "body": { ... } } ],                  sent on each connection
//   "replies": { "REQUEST_CODE": [ { "code": C, "body": { ... } } ] },  sent on each such request
//                ("REQUEST_CODE#N": the replies to the N-th such request since the script was loaded)
//   "requests": { "REQUEST_CODE": "TypeName" } }                      request body types (optional)
// An entry { "close": true } in a list closes the connection there, once (the server dropping the
// client; the entry is then dropped from the script, so a reconnected client is not dropped again).
// A body is the JSON of the code's [Cmd] type (or "type": "TypeName" beside it); it makes up nothing,
// but the heartbeat's (10006) timestamp runs: the script's value plus the milliseconds since it was loaded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PrireLin.Net.Protocol;

public static class Program
{
    public const int DEFAULT_PORT = 7304;
    static readonly object printLock = new object();
    static Dictionary<int, Type> types = new Dictionary<int, Type>();
    static JObject script;
    static DateTime loaded;
    static readonly Dictionary<int, int> asked = new Dictionary<int, int>();

    public static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: Server SCRIPT.json");
            return 2;
        }
        script = JObject.Parse(File.ReadAllText(args[0]));
        loaded = DateTime.UtcNow;
        lock (asked) asked.Clear();
        foreach (Command cmd in ProtocolCodec.ReadCommands(typeof(Command).Assembly))
        {
            if (!types.ContainsKey(cmd.code))
            {
                types[cmd.code] = cmd.resultType;
            }
        }
        int port = script.Value<int?>("port") ?? DEFAULT_PORT;
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Print("listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            Thread t = new Thread(() => Serve(client));
            t.IsBackground = true;
            t.Start();
        }
    }

    static void Print(string line)
    {
        lock (printLock)
        {
            Console.WriteLine(line);
            Console.Out.Flush();
        }
    }

    static Type FindType(string name)
    {
        return name == null ? null : typeof(Command).Assembly.GetType("NetProtocol." + name) ?? typeof(Command).Assembly.GetType(name);
    }

    // The request's type: the script's, else the [Cmd] type's Req twin, else the [Cmd] type itself.
    static Type RequestType(int code)
    {
        JToken named = script["requests"]?[code.ToString()];
        if (named != null)
        {
            return FindType((string)named);
        }
        Type t;
        if (!types.TryGetValue(code, out t) || t == null)
        {
            return null;
        }
        return t.Name.EndsWith("Resp") ? FindType(t.Name.Substring(0, t.Name.Length - 4) + "Req") ?? t : t;
    }

    static void Send(Stream stream, JToken message)
    {
        int code = (int)message["code"];
        Type type = FindType((string)message["type"]);
        if (type == null)
        {
            types.TryGetValue(code, out type);
        }
        JToken body = message["body"];
        object value = type == null || body == null ? null : body.ToObject(type);
        if (code == NetProtocol.CommandCode.HEART_BEAT_RESP)
        {
            ((NetProtocol.HeartBeatResp)value).timestamp += (long)(DateTime.UtcNow - loaded).TotalMilliseconds;
        }
        if (body != null && type == null)
        {
            throw new InvalidDataException("no body type for code " + code);
        }
        byte[] frame = ProtocolCodec.EncodeFrame(code, value);
        stream.Write(frame, 0, frame.Length);
        Print("send " + code + " " + (type == null ? "-" : type.Name) + " " + JsonConvert.SerializeObject(value));
    }

    // The messages of one list go out in one write, as they are answered together.
    static bool SendAll(NetworkStream stream, JToken list)
    {
        if (list == null)
        {
            return true;
        }
        MemoryStream batch = new MemoryStream();
        bool open = true;
        foreach (JToken message in list)
        {
            if (message.Value<bool?>("close") == true)
            {
                message.Remove();
                open = false;
                break;
            }
            Send(batch, message);
        }
        stream.Write(batch.GetBuffer(), 0, (int)batch.Length);
        return open;
    }

    static void Serve(TcpClient client)
    {
        Print("connect " + client.Client.RemoteEndPoint);
        try
        {
            NetworkStream stream = client.GetStream();
            bool open = SendAll(stream, script["onConnect"]);
            byte[] buffer = new byte[64 * 1024];
            int count = 0;
            while (open)
            {
                if (count == buffer.Length)
                {
                    Array.Resize(ref buffer, buffer.Length * 2);
                }
                int n = stream.Read(buffer, count, buffer.Length - count);
                if (n <= 0)
                {
                    break;
                }
                count += n;
                int code, used;
                byte[] body;
                while (open && (used = ProtocolCodec.ReadFrame(buffer, count, out code, out body)) > 0)
                {
                    count -= used;
                    Buffer.BlockCopy(buffer, used, buffer, 0, count);
                    Type type = RequestType(code);
                    string text;
                    try
                    {
                        text = type == null || body.Length == 0 ? Convert.ToHexString(body) : JsonConvert.SerializeObject(ProtocolCodec.DecodeBody(type, body));
                    }
                    catch (FormatException e)
                    {
                        text = Convert.ToHexString(body) + " (" + e.Message + ")";
                    }
                    Print("recv " + code + " " + (type == null ? "-" : type.Name) + " " + text);
                    int nth;
                    lock (asked) { asked.TryGetValue(code, out nth); asked[code] = ++nth; }
                    open = SendAll(stream, script["replies"]?[code + "#" + nth] ?? script["replies"]?[code.ToString()]);
                }
            }
        }
        catch (Exception e)
        {
            Print("error " + e.Message);
        }
        client.Close();
        Print("close");
    }
}
