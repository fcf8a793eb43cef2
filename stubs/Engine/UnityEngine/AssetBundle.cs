// Stand-in for UnityEngine.AssetBundle: a folder of files, one per asset name (NAME.json or NAME).
// Loading an asset as a ScriptableObject type fills a new instance from its JSON by public field names;
// as TextAsset (or Object) it gives the file's bytes.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Newtonsoft.Json;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();

		internal AssetBundle(string folder)
		{
			name = Path.GetFileName(folder);
			foreach (string f in Directory.GetFiles(folder)) files[Path.GetFileName(f)] = File.ReadAllBytes(f);
		}
		AssetBundle(byte[] zip)
		{
			using (ZipArchive z = new ZipArchive(new MemoryStream(zip)))
				foreach (ZipArchiveEntry e in z.Entries)
					using (MemoryStream m = new MemoryStream()) { e.Open().CopyTo(m); files[e.Name] = m.ToArray(); }
		}

		/// <summary>Reads a bundle given as the bytes of a zip archive of its files.</summary>
		public static AssetBundleCreateRequest CreateFromMemory(byte[] binary)
		{
			return new AssetBundleCreateRequest { assetBundle = new AssetBundle(binary), isDone = true };
		}

		byte[] Find(string asset)
		{
			byte[] b;
			if (files.TryGetValue(asset + ".json", out b) || files.TryGetValue(asset, out b)) return b;
			foreach (KeyValuePair<string, byte[]> p in files) if (Path.GetFileNameWithoutExtension(p.Key) == asset) return p.Value;
			return null;
		}

		public bool Contains(string name) { return Find(name) != null; }

		public Object Load(string name, Type type)
		{
			byte[] b = Find(name);
			if (b == null) return null;
			if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract)
			{
				ScriptableObject o = ScriptableObject.CreateInstance(type);
				JsonConvert.PopulateObject(System.Text.Encoding.UTF8.GetString(b), o);
				o.name = name;
				return o;
			}
			TextAsset t = new TextAsset(name, b);
			return type.IsInstanceOfType(t) ? t : null;
		}

		public AssetBundleRequest LoadAsync(string name, Type type)
		{
			return new AssetBundleRequest { asset = Load(name, type), isDone = true };
		}

		public Object[] LoadAll()
		{
			List<Object> all = new List<Object>();
			foreach (KeyValuePair<string, byte[]> p in files) all.Add(new TextAsset(Path.GetFileNameWithoutExtension(p.Key), p.Value));
			return all.ToArray();
		}

		public void Unload(bool unloadAllLoadedObjects) { files.Clear(); }
	}

	public class AssetBundleRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}

	public class AssetBundleCreateRequest : AsyncOperation
	{
		public AssetBundle assetBundle { get; internal set; }
	}
}
