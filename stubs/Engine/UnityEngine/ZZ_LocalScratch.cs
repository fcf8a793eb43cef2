namespace UnityEngine { public class Texture : Object { } public class Shader : Object { } public struct RaycastHit { public Vector3 point; } }
