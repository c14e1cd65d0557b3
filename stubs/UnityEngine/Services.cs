// Stand-in for the Unity engine (Unity can't run here): time, input, log, prefs, levels, resources and 2D physics.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float time { get; internal set; }
		/// <summary>
		/// Fixed at 0.02 here; Unity's deltaTime is the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
		public static float fixedDeltaTime { get { return 0.02f; } }
	}

	public static class Input {
		public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
		/// <summary>
		/// Same as GetKey here; Unity's GetKeyDown is true only in the frame the key went down.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
	}

	public static class Debug {
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static int GetInt(string key) { return ints.GetValueOrDefault(key); }
	}

	public static class Application {
		public static void LoadLevel(string name) { Engine.level = name; }
	}

	public static class Resources {
		// Finds Resources/<path>.wav beside the build; the clip's length comes from its WAV header.
		public static Object Load(string path) {
			string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".wav");
			if(!File.Exists(file)) return null;
			byte[] wav = File.ReadAllBytes(file);
			return new AudioClip { name = Path.GetFileName(path), length = System.BitConverter.ToInt32(wav, 40) / (float)System.BitConverter.ToInt32(wav, 28) };
		}
	}

	public static class Physics2D {
		public static Collider2D[] OverlapAreaAll(Vector2 pointA, Vector2 pointB, int layerMask) {
			return Object.FindObjectsOfType<Collider2D>().Where(c => (layerMask & 1 << c.gameObject.layer) != 0
				&& Mathf.Between(c.transform.position.x, pointA.x, pointB.x) && Mathf.Between(c.transform.position.y, pointA.y, pointB.y)).ToArray();
		}
	}
}
