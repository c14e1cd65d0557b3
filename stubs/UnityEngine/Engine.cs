// Stand-in for the Unity engine (Unity can't run here): the scene and its frame loop, in Unity's order; the host registers the levels.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		public static Dictionary<string, System.Action> levels = new Dictionary<string, System.Action>();
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>(); // held for the next frame
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<(Object obj, float time)> destroys = new List<(Object, float)>();
		internal static List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static string level;

		// Keeps a prefab out of the scene: only its copies live.
		public static GameObject Prefab(GameObject prefab) {
			scene.Remove(prefab);
			return prefab;
		}

		// One frame; input (the mouse's messages) comes after FixedUpdate, as in Unity.
		public static void Frame(System.Action input = null) {
			List<MonoBehaviour> behaviours = Object.FindObjectsOfType<MonoBehaviour>().ToList();
			// Only Start, FixedUpdate and Update are called here; Unity also sends Awake, OnEnable
			// and LateUpdate, which this loop never calls.
			foreach(MonoBehaviour behaviour in behaviours.Where(b => !b.started).ToList()) {
				behaviour.started = true;
				behaviour.Call("Start");
			}
			// FixedUpdate runs exactly once per frame here, while Unity runs it as many times as
			// fixed steps fit into the elapsed time, possibly none.
			behaviours.ForEach(b => b.Call("FixedUpdate"));
			if(input != null) input();
			behaviours.ForEach(b => b.Call("Update"));
			foreach(Animation animation in Object.FindObjectsOfType<Animation>()) {
				animation.Step();
			}
			foreach(var due in invokes.Where(i => i.time <= Time.time).ToList()) {
				invokes.Remove(due);
				if(scene.Contains(due.behaviour.gameObject)) due.behaviour.Call(due.method);
			}
			foreach(var due in destroys.Where(d => d.time <= Time.time).ToList()) {
				destroys.Remove(due);
				Remove(due.obj);
			}
			if(level != null) {
				scene.Where(g => !Root(g).keep).ToList().ForEach(Remove);
				string name = level;
				level = null;
				levels[name]();
			}
			keys.Clear();
			Time.time += Time.deltaTime;
		}

		internal static IEnumerable<GameObject> Live() { return scene.Where(g => g.activeInHierarchy).ToList(); }

		internal static GameObject Copy(GameObject original, Transform parent) {
			GameObject copy = new GameObject(original.name);
			copy.layer = original.layer;
			copy.active = original.active;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.eulerAngles = original.transform.eulerAngles;
			copy.components.AddRange(original.components.Skip(1).Select(c => c.CopyTo(copy)));
			foreach(Transform child in original.transform.children) {
				Copy(child.gameObject, copy.transform);
			}
			return copy;
		}

		static GameObject Root(GameObject g) { return g.transform.parent == null ? g : Root(g.transform.parent.gameObject); }

		static void Remove(Object obj) {
			GameObject g = obj as GameObject;
			if(g == null) {
				((Component)obj).gameObject.components.Remove((Component)obj);
				return;
			}
			scene.Remove(g);
			g.transform.children.ForEach(child => Remove(child.gameObject));
		}
	}
}
