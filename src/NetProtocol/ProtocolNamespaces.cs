// Protocol namespaces that callers name only in a using.
namespace Phoenix.Protocol.Client { }
namespace Phoenix.Protocol.Raid { }
