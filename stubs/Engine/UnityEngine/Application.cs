// Stand-in for UnityEngine.Application, Debug and PlayerPrefs: levels load through the frame loop,
// logs go to stdout (and to the registered log callback), data lives under ./PlayerData.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		internal static LogCallback logCallback;

		/// <summary>
		/// Always LinuxPlayer whatever the host, and isEditor is always false, so platform checks
		/// in game code take the Linux player branch.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static bool isEditor { get { return false; } }
		/// <summary>The name of the program that runs the player (its entry assembly).</summary>
		public static string productName { get { return System.Reflection.Assembly.GetEntryAssembly()?.GetName().Name ?? ""; } }
		public static string dataPath { get { return Directory.GetCurrentDirectory(); } }
		public static string persistentDataPath
		{
			get
			{
				// Always a PlayerData folder under the working directory, created on every read,
				// where Unity gives a per-user folder for each application.
				string dir = Path.Combine(Directory.GetCurrentDirectory(), "PlayerData");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}
		public static int targetFrameRate { get; set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";

		public static AsyncOperation LoadLevelAsync(string levelName) { return Loop.ScheduleLevel(levelName); }
		public static void RegisterLogCallback(LogCallback handler) { logCallback = handler; }
	}

	public static class Debug
	{
		static bool inCallback;
		static void Write(LogType type, string text, string stack)
		{
			Console.WriteLine(type == LogType.Log ? text : type + ": " + text + (string.IsNullOrEmpty(stack) ? "" : "\n" + stack));
			Application.LogCallback cb = Application.logCallback;
			if (cb == null || inCallback) return;
			inCallback = true;
			try { cb(text, stack ?? "", type); }
			finally { inCallback = false; }
		}
		public static void Log(object message) { Write(LogType.Log, message + "", null); }
		public static void LogWarning(object message) { Write(LogType.Warning, message + "", null); }
		public static void LogError(object message) { Write(LogType.Error, message + "", null); }
		internal static void LogException(Exception exception)
		{
			Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> data;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
		static Dictionary<string, string> Data
		{
			get
			{
				if (data == null)
					data = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
				return data;
			}
		}
		/// <summary>
		/// Every change rewrites the whole file at once, where Unity keeps changes in memory until
		/// PlayerPrefs.Save or the application quits.
		/// </summary>
		static void Set(string key, string value) { Data[key] = value; File.WriteAllText(FilePath, JsonConvert.SerializeObject(data)); }
		static string Get(string key, char kind)
		{
			string v;
			return Data.TryGetValue(key, out v) && v.Length > 0 && v[0] == kind ? v.Substring(2) : null;
		}

		public static bool HasKey(string key) { return Data.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Data.Remove(key)) File.WriteAllText(FilePath, JsonConvert.SerializeObject(data)); }
		public static void SetInt(string key, int value) { Set(key, "i:" + value); }
		public static void SetFloat(string key, float value) { Set(key, "f:" + value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, "s:" + value); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { string v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v); }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			string v = Get(key, 'f');
			return v == null ? defaultValue : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, 's') ?? defaultValue; }
	}
}
