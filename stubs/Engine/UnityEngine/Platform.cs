// Stand-in for UnityEngine's device and platform types (Screen, Input, KeyCode, SystemInfo,
// QualitySettings, Profiler, SleepTimeout, ScreenOrientation, Social, GUI, GUIContent, TextEditor,
// AndroidJavaClass, UnityException): plain values of a desktop player with no input device pressed.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}

	public enum ScreenOrientation { LandscapeLeft = 3 }

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		/// <summary>
		/// Unity reports the real display or window size, but this stub starts at a fixed 1280 by
		/// 720, and only code inside this assembly can change it.
		/// </summary>
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static int sleepTimeout { get; set; }
	}

	public enum KeyCode { Escape = 27, O = 111, Home = 278 }

	public static class Input
	{
		/// <summary>
		/// Unity tracks the real pointer and keys, while this stub changes the mouse position only
		/// through internal code and answers false to every key and button query.
		/// </summary>
		public static Vector3 mousePosition { get; internal set; }
		public static bool simulateMouseWithTouches { get; set; } = true;
		public static bool GetKeyDown(KeyCode key) { return false; }
		public static bool GetKeyUp(KeyCode key) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
	}

	public static class SystemInfo
	{
		public static string deviceName { get { return Environment.MachineName; } }
		public static string deviceUniqueIdentifier
		{
			get
			{
				byte[] h = System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
				return Convert.ToHexString(h).ToLowerInvariant();
			}
		}
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; } = 1;
	}

	public static class Profiler
	{
		public static uint usedHeapSize { get { return (uint)Math.Min(GC.GetTotalMemory(false), uint.MaxValue); } }
	}

	public static class Social
	{
		static readonly LocalUser user = new LocalUser();
		public static ILocalUser localUser { get { return user; } }

		sealed class LocalUser : ILocalUser
		{
			public string userName { get { return ""; } }
			public string id { get { return ""; } }
			public bool underage { get { return false; } }
			public UserState state { get { return UserState.Offline; } }
			public bool authenticated { get { return false; } }
			// No game-center service exists here: authentication fails.
			public void Authenticate(Action<bool> callback) { if (callback != null) callback(false); }
		}
	}

	public static class GUI
	{
		/// <summary>
		/// Unity draws the label on screen, but this stub ignores both arguments and draws nothing.
		/// </summary>
		public static void Label(Rect position, string text) { }
	}

	public class GUIContent
	{
		public string text;
		public GUIContent(string text) { this.text = text; }
	}

	public class TextEditor
	{
		internal static string clipboard = "";
		public GUIContent content = new GUIContent("");
		public void OnFocus() { }
		public void Copy() { clipboard = content.text; }
	}

	public class AndroidJavaClass : IDisposable
	{
		readonly string className;
		public AndroidJavaClass(string className) { this.className = className; }
		public void CallStatic(string methodName, params object[] args)
		{
			throw new UnityException("AndroidJavaClass " + className + " is only supported on Android");
		}
		public void Dispose() { }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public enum UserState { Online, Online_And_Away, Online_And_Busy, Offline, Playing }

	public interface ILocalUser
	{
		string userName { get; }
		string id { get; }
		bool underage { get; }
		UserState state { get; }
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}
