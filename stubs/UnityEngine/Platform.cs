// Stand-in for the Unity engine: PlayerPrefs, Application, Screen, SystemInfo, Input, Debug, GUI and GUILayout.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

	public enum KeyCode { Escape = 27 }

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public static class Application
	{
		/// <summary>Set by Quit (a stand-in extra that the host reads).</summary>
		public static bool isQuitRequested;
		/// <summary>Android unless a test sets another (the setter is a stand-in extra).</summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		/// <summary>
		/// Fixed at false, whereas Unity returns true when the game runs inside the Editor.
		/// </summary>
		public static bool isEditor { get { return false; } }

		/// <summary>GAME_DATA_PATH if set (read at each access), else &lt;temp&gt;/game-data.</summary>
		public static string persistentDataPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (string.IsNullOrEmpty(p)) p = Path.Combine(Path.GetTempPath(), "game-data");
				Directory.CreateDirectory(p);
				return p;
			}
		}

		public static void Quit() { isQuitRequested = true; }
		/// <summary>
		/// Only prints the URL to standard output; Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		/// <summary>Writes a blank PNG of the screen's size under persistentDataPath.</summary>
		public static void CaptureScreenshot(string filename)
		{
			string path = Path.IsPathRooted(filename) ? filename : Path.Combine(persistentDataPath, filename);
			File.WriteAllBytes(path, new Texture2D(Screen.width, Screen.height).EncodeToPNG());
		}
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1, SystemSetting = -2;
	}

	public static class Screen
	{
		public static int width { get; set; } = 960;
		public static int height { get; set; } = 640;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class SystemInfo
	{
		/// <summary>A GUID kept in a file under persistentDataPath: a new folder is a new device.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				string file = Path.Combine(Application.persistentDataPath, "device-id.txt");
				if (File.Exists(file)) return File.ReadAllText(file).Trim();
				string id = Guid.NewGuid().ToString("N");
				File.WriteAllText(file, id);
				return id;
			}
		}
	}

	public static class Input
	{
		static HashSet<KeyCode> s_Pending = new HashSet<KeyCode>(), s_Down = new HashSet<KeyCode>();
		static Vector3 s_Acceleration;

		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
		public static Vector3 acceleration { get { return s_Acceleration; } }

		/// <summary>GetKeyDown(key) is true during the next frame only (a stand-in extra).</summary>
		public static void SimulateKeyDown(KeyCode key) { s_Pending.Add(key); }
		/// <summary>Input.acceleration from now on (a stand-in extra).</summary>
		public static void SimulateAcceleration(Vector3 a) { s_Acceleration = a; }

		internal static void BeginFrame() { HashSet<KeyCode> t = s_Down; s_Down = s_Pending; s_Pending = t; s_Pending.Clear(); }
		internal static void EndFrame() { s_Down.Clear(); }
		internal static void ResetState() { s_Pending.Clear(); s_Down.Clear(); s_Acceleration = Vector3.zero; }
	}

	/// <summary>A JSON file under persistentDataPath, written on every Set/Delete.</summary>
	public static class PlayerPrefs
	{
		internal static string s_LoadedPath;
		static Dictionary<string, JsonElement> s_Values = new Dictionary<string, JsonElement>();

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, JsonElement> Values
		{
			get
			{
				string path = FilePath;
				if (s_LoadedPath != path)
				{
					s_LoadedPath = path;
					s_Values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)) : new Dictionary<string, JsonElement>();
				}
				return s_Values;
			}
		}

		static void Set(string key, object value)
		{
			Values[key] = JsonSerializer.SerializeToElement(value);
			Save();
		}

		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, (double)value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			JsonElement e; int i;
			return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out i) ? i : defaultValue;
		}
		public static float GetFloat(string key, float defaultValue)
		{
			JsonElement e;
			return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number ? (float)e.GetDouble() : defaultValue;
		}
	}

	public sealed class GUI
	{
		/// <summary>
		/// Never reports a click in this stub; Unity's GUI.Button returns true in the frame the
		/// button is clicked.
		/// </summary>
		public static bool Button(Rect position, string text) { return false; }
	}

	public sealed class GUILayout
	{
		/// <summary>
		/// Likewise always false, and the layout calls below draw and arrange nothing, unlike
		/// Unity's immediate-mode GUI.
		/// </summary>
		public static bool Button(string text) { return false; }
		public static void Space(float pixels) { }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
		public static void BeginVertical() { }
		public static void EndVertical() { }
	}
}
