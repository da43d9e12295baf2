// Stands in for the Unity engine: Time, Input, Screen, Application, PlayerPrefs, Debug and the
// small types beside them. Input is set by the host through Engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Each step lasts a fixed Engine.Step, scaled by timeScale, unlike Unity, where deltaTime
		/// is the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return Engine.Step * timeScale; } }
		public static float time { get { return (float)Engine.time; } }
	}

	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		internal static KeyCode key;
		internal static bool mouseDown, mouseUp;
		internal static Touch touch;
		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount { get; internal set; }

		public static bool GetKey(KeyCode k) { return k == key; }
		/// <summary>
		/// True for as long as the host's key stays set, not only in the frame the key went down as
		/// in Unity.
		/// </summary>
		public static bool GetKeyDown(KeyCode k) { return k == key; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static Touch GetTouch(int index) { return touch; }

		internal static void Clear()
		{
			key = KeyCode.None;
			mouseDown = mouseUp = false;
			touchCount = 0;
		}
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// Always reports no connection, whatever the machine's network.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }

		public static void LoadLevel(string name) { Engine.pendingScene = name; }

		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			PlayerPrefs.Save();
			Engine.HasQuit = true;
		}
	}

	/// <summary>
	/// Kept in memory; Save, and Application.Quit, write them to the file named by PLAYERPREFS_FILE (else
	/// playerprefs.txt in the working folder), which is read back on first use.
	/// </summary>
	public static class PlayerPrefs
	{
		static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
		static Dictionary<string, object> values = Load();

		static Dictionary<string, object> Load()
		{
			Dictionary<string, object> read = new Dictionary<string, object>();
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					string[] p = line.Split('\t');
					if (p[1] == "int") read[p[0]] = int.Parse(p[2], CultureInfo.InvariantCulture);
					else read[p[0]] = float.Parse(p[2], CultureInfo.InvariantCulture);
				}
			}
			return read;
		}

		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in values)
				lines.Add(kv.Key + "\t" + (kv.Value is int ? "int" : "float") + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
			File.WriteAllLines(path, lines);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public class HideInInspector : Attribute
	{
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
