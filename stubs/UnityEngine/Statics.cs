// Stand-in for Unity's static services: GUI (keeps what each frame draws), Time, Screen (1024 x 768),
// Input (the keys the host holds), PlayerPrefs (kept in a text file), Application (LoadLevel, and
// ExternalCall and ExternalEval printed as the hosting web page would receive them), QualitySettings
// and WaitForSeconds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public class GUISkin
	{
	}

	public class GUIStyle
	{
		public static GUIStyle none { get { return new GUIStyle(); } }
	}

	public static class GUI
	{
		public class Item
		{
			public string kind;
			public Rect position;
			public string text;
		}

		/// What the last OnGUI pass drew.
		public static List<Item> drawn = new List<Item>();
		static List<Item> drawing = new List<Item>();

		public static GUISkin skin;
		public static int depth;

		internal static void Begin() { drawing = new List<Item>(); }
		internal static void End() { drawn = drawing; }

		static void Draw(string kind, Rect position, string text)
		{
			Item item = new Item();
			item.kind = kind;
			item.position = position;
			item.text = text;
			drawing.Add(item);
		}

		public static void Label(Rect position, string text) { Draw("Label", position, text); }
		public static void Label(Rect position, Texture image) { Draw("Label", position, image == null ? "" : image.name); }
		public static void Box(Rect position, string text) { Draw("Box", position, text); }

		/// True when the host clicks inside it.
		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			// The style argument is ignored and an image is recorded only by its name, while Unity
			// draws the button with that style. The result is true on any frame whose pending
			// click lies inside the rectangle.
			Draw("Button", position, image == null ? "" : image.name);
			return Engine.pendingClick.HasValue && position.Contains(Engine.pendingClick.Value);
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime = Engine.frameTime;
		/// <summary>
		/// Returns deltaTime unchanged, while Unity smooths it over recent frames.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed values; Unity reports the size of the current window.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public enum KeyCode { Space = 32, P = 112 }

	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> frameHeld = new HashSet<KeyCode>();
		static HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		/// The host presses or releases a key; it counts from the next frame.
		public static void SetKey(KeyCode key, bool down) { if (down) held.Add(key); else held.Remove(key); }

		internal static void NextFrame()
		{
			pressed = new HashSet<KeyCode>(held);
			pressed.ExceptWith(frameHeld);
			frameHeld = new HashSet<KeyCode>(held);
		}

		public static bool GetKey(KeyCode key) { return frameHeld.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
	}

	public static class PlayerPrefs
	{
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, object> keys;

		/// The file the keys are kept in; a new path reads that file's keys.
		public static string path { get { return file; } set { file = value; keys = null; } }

		static Dictionary<string, object> Keys()
		{
			if (keys != null) return keys;
			keys = new Dictionary<string, object>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					string[] part = line.Split('\t');
					if (part.Length < 3) continue;
					if (part[1] == "int") keys[part[0]] = int.Parse(part[2], CultureInfo.InvariantCulture);
					else keys[part[0]] = float.Parse(part[2], CultureInfo.InvariantCulture);
				}
			return keys;
		}

		static void Set(string key, object value)
		{
			Keys()[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> k in keys)
				lines.Add(k.Key + "\t" + (k.Value is int ? "int" : "float") + "\t" + Convert.ToString(k.Value, CultureInfo.InvariantCulture));
			File.WriteAllLines(file, lines);
		}

		public static bool HasKey(string key) { return Keys().ContainsKey(key); }
		public static int GetInt(string key) { object v; return Keys().TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return Keys().TryGetValue(key, out v) && v is float ? (float)v : 0; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void DeleteAll() { Keys().Clear(); File.Delete(file); }
	}

	public static class Application
	{
		public static int loadedLevel;

		/// The level loads at the end of the frame.
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }

		public static void ExternalCall(string functionName, params object[] args)
		{
			string text = "";
			foreach (object a in args)
				text += (text == "" ? "" : ", ") + (a is string ? "\"" + a + "\"" : Convert.ToString(a, CultureInfo.InvariantCulture));
			Engine.Print("ExternalCall " + functionName + "(" + text + ")");
		}

		public static void ExternalEval(string script) { Engine.Print("ExternalEval " + script); }
	}

	public enum QualityLevel { Fastest = 0, Fast = 1, Simple = 2, Good = 3, Beautiful = 4, Fantastic = 5 }

	public static class QualitySettings
	{
		public static QualityLevel currentLevel = QualityLevel.Good;
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
