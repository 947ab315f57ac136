// Stand-in for the Unity engine: time, input, screen, log, saved settings, levels and resources.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		/// <summary>Game time at a fixed step of 0.02 s a frame.</summary>
		public static float time { get { return (float)(Engine.frame * (double)Engine.step); } }
		public static float deltaTime { get { return Engine.step; } }
	}

	public static class Input {
		public static bool GetMouseButton(int button) { return button == 0 && Engine.mouseDown; }
		/// <summary>True only on the frame the left button is released.</summary>
		public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.mouseReleased; }
		/// <summary>The characters typed this frame, '\b' for backspace.</summary>
		public static string inputString { get { return Engine.typedNow; } }
	}

	public static class Screen {
		public static int width { get { return 800; } }
		public static int height { get { return 600; } }
	}

	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	/// <summary>Kept for the run; the default, 0 unless given, when unset.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteKey(string key) { ints.Remove(key); }
	}

	public static class Application {
		/// <summary>Loads at the end of the frame, through the scenes that the host registered.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
	}

	/// <summary>Loads src/Resources/&lt;path&gt;.&lt;any extension&gt;, copied beside the built game.</summary>
	public static class Resources {
		static Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		public static Object Load(string path, Type systemTypeInstance) {
			Object asset;
			string key = systemTypeInstance.Name + ":" + path;
			if (loaded.TryGetValue(key, out asset)) return asset;
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string name = Path.GetFileName(path);
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, name + ".*").FirstOrDefault() : null;
			if (file == null) return null;
			if (systemTypeInstance == typeof(Texture2D)) {
				byte[] png = File.ReadAllBytes(file);
				asset = png.Length >= 24 ? new Texture2D(BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20))) : new Texture2D(0, 0);
			} else if (systemTypeInstance == typeof(Material)) {
				asset = new Material();
			} else if (systemTypeInstance == typeof(GameObject)) {
				asset = Engine.Prefab(name);
			} else {
				return null;
			}
			asset.name = name;
			loaded[key] = asset;
			return asset;
		}
	}
}
