// Stand-in for UnityEngine.WWW: reads file:// URLs (a folder is an AssetBundle) and plain HTTP GET
// from 127.0.0.1; other hosts answer with an error. Loads complete at once (isDone is true).
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Web;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly byte[] data;
		readonly AssetBundle bundle;

		public WWW(string url)
		{
			this.url = url;
			try
			{
				if (url.StartsWith("file://"))
				{
					string path = url.Substring(7);
					int q = path.IndexOf('?');
					if (q >= 0) path = path.Substring(0, q);
					while (path.StartsWith("//")) path = path.Substring(1);
					path = Uri.UnescapeDataString(path);
					if (Directory.Exists(path)) { bundle = new AssetBundle(path); data = new byte[0]; }
					else if (File.Exists(path)) data = File.ReadAllBytes(path);
					else error = "Couldn't open file " + path;
				}
				else if (url.StartsWith("http://127.0.0.1"))
				{
					// Unity's WWW downloads in the background, but this stub blocks the
					// constructor until the whole response arrives, which is why isDone is always
					// true and progress always 1.
					HttpResponseMessage r = http.GetAsync(url).GetAwaiter().GetResult();
					data = r.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
					if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
				else error = "Couldn't resolve host name";
			}
			catch (Exception ex) { error = ex.Message; }
			if (error != null) data = null;
		}

		public string url { get; private set; }
		public string error { get; private set; }
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }
		public int size { get { return bytes.Length; } }
		public int bytesDownloaded { get { return bytes.Length; } }
		public byte[] bytes { get { return data ?? new byte[0]; } }
		public string text { get { return data == null ? "" : Encoding.UTF8.GetString(data); } }
		public AssetBundle assetBundle { get { return bundle; } }
		public void Dispose() { }

		/// <summary>
		/// Unity caches bundles by version and checks the CRC, but both overloads here ignore these
		/// arguments and simply load the URL again.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
		public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) { return new WWW(url); }
		public static string EscapeURL(string s) { return EscapeURL(s, Encoding.UTF8); }
		public static string EscapeURL(string s, Encoding e) { return HttpUtility.UrlEncode(s, e); }
	}
}
