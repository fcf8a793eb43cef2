// Stand-ins for outside libraries that the scripts name only in a `using` and call nothing from:
// the SmartFox client APIs (SmartFoxClientAPI, Sfs2X), NetEase's protobuf runtime and an XML
// parser. An empty namespace does not reach another assembly, so each holds one internal marker type.
namespace SmartFoxClientAPI { internal static class NamespaceMarker { } }
namespace SmartFoxClientAPI.Data { internal static class NamespaceMarker { } }
namespace Sfs2X.Util { internal static class NamespaceMarker { } }
namespace com.netease.protobuf { internal static class NamespaceMarker { } }
namespace XMLParser { internal static class NamespaceMarker { } }
namespace SimpleFramework.Main { internal static class NamespaceMarker { } }
