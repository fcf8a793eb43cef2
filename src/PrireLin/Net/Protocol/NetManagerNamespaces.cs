// Namespaces that NetManager.cs names in a using and nothing else declares.
namespace PrireLin.Socials { }
namespace PrireLin.Utility { }
