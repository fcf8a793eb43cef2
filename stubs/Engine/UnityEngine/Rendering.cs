// Stand-in for UnityEngine's rendering types (Camera, Renderer, Material, Shader, Texture, Texture2D,
// Sprite, Mesh, MeshFilter, Font, ParticleSystem): plain holders of their values; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public class Texture2D : Texture { }

	public class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			// Unity cuts the sprite from the given rect with its pivot and pixels per unit, but
			// this stub ignores all three and keeps only the texture's name.
			return new Sprite { name = texture != null ? texture.name : "" };
		}
	}

	public class Shader : Object { }

	public class Material : Object
	{
		public Material(Shader shader) { this.shader = shader; }
		public Shader shader { get; set; }
		public Texture mainTexture { get; set; }
		public int renderQueue { get; set; } = -1;
	}

	public class Renderer : Component
	{
		public Material material { get; set; }
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public int[] triangles { get; set; } = new int[0];
		public Vector3[] normals { get; set; } = new Vector3[0];
		public Color[] colors { get; set; } = new Color[0];

		public void Clear() { vertices = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; normals = new Vector3[0]; colors = new Color[0]; }

		/// <summary>Appends every instance's vertices (moved by its matrix), uv, colours and triangles.</summary>
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes)
		{
			List<Vector3> v = new List<Vector3>(); List<Vector2> u = new List<Vector2>();
			List<Color> c = new List<Color>(); List<int> t = new List<int>();
			foreach (CombineInstance ci in combine)
			{
				// Unlike Unity, this stub ignores mergeSubMeshes and each instance's subMeshIndex,
				// and it leaves normals untouched, so after a combine they no longer match the new
				// vertices.
				if (ci.mesh == null) continue;
				int offset = v.Count;
				foreach (Vector3 p in ci.mesh.vertices) v.Add(ci.transform.MultiplyPoint(p));
				u.AddRange(ci.mesh.uv);
				for (int i = 0; i < ci.mesh.vertices.Length; i++) c.Add(i < ci.mesh.colors.Length ? ci.mesh.colors[i] : Color.white);
				foreach (int i in ci.mesh.triangles) t.Add(i + offset);
			}
			vertices = v.ToArray(); uv = u.ToArray(); colors = c.ToArray(); triangles = t.ToArray();
		}
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh { get; set; }
	}

	public struct CombineInstance
	{
		public Mesh mesh { get; set; }
		public int subMeshIndex { get; set; }
		public Matrix4x4 transform { get; set; }
	}

	public class Font : Object
	{
		internal readonly HashSet<char> requested = new HashSet<char>();
		public void RequestCharactersInTexture(string characters) { requested.UnionWith(characters); }
	}

	public class ParticleSystem : Component
	{
		/// <summary>
		/// This stub always returns false, unlike Unity, which reports whether the system or its
		/// children still emit or hold particles.
		/// </summary>
		public bool IsAlive(bool withChildren) { return false; }
	}

	/// <summary>Orthographic camera: screen and world points map through its position and orthographicSize.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 1f;
		public float aspect { get; set; } = 16f / 9f;

		public static Camera main
		{
			get
			{
				foreach (Camera c in allCameras) if (c.tag == "MainCamera") return c;
				return null;
			}
		}
		public static Camera[] allCameras
		{
			get
			{
				List<Camera> r = new List<Camera>();
				foreach (GameObject g in Loop.roots.ToArray())
					if (g.IsAlive && g.activeInHierarchy)
						foreach (Camera c in g.GetComponentsInChildren<Camera>()) if (c.enabled) r.Add(c);
				return r.ToArray();
			}
		}

		float Scale { get { return Screen.height / 2f / (orthographicSize == 0f ? 1f : orthographicSize); } }
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * Scale + Screen.width / 2f, (p.y - c.y) * Scale + Screen.height / 2f, p.z - c.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - Screen.width / 2f) / Scale + c.x, (p.y - Screen.height / 2f) / Scale + c.y, p.z + c.z);
		}
		public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(p), transform.forward); }
	}
}
