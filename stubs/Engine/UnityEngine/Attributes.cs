// Stand-in for UnityEngine's script attributes (SerializeField, HideInInspector, AddComponentMenu,
// ContextMenu, ExecuteInEditMode): markers only; SerializeField also makes Instantiate copy the field.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class ContextMenu : Attribute
	{
		public ContextMenu(string name) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}

// Namespaces the scripts only name in a using directive (a namespace needs a type to exist).
namespace UnityEngine.UI { internal static class NamespaceMarker { } }
