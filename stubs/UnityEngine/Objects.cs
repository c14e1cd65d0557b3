// Stand-in for the Unity engine (Unity can't run here): objects, components and behaviours of a scene.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static void Destroy(Object obj, float t = 0f) {
			Engine.destroys.Add((obj, Time.time + t));
		}
		/// <summary>
		/// The rotation argument is ignored here, unlike Unity. The original must also be a
		/// component: a GameObject original throws InvalidCastException, where Unity copies it.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = Engine.Copy(((Component)original).gameObject, null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			return copy.transform;
		}
		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).keep = true;
		}
		public static T[] FindObjectsOfType<T>() where T : Object {
			return Engine.Live().SelectMany(g => g.components).OfType<T>().ToArray();
		}
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool active = true, keep;
		public int layer;

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}
		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public void SendMessage(string methodName) {
			foreach(MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray()) {
				behaviour.Call(methodName);
			}
		}
		public static GameObject Find(string name) { return Engine.Live().FirstOrDefault(g => g.name == name); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component {
			return GetComponent<T>() ?? transform.children.Where(c => c.gameObject.activeInHierarchy).Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}
		internal Component CopyTo(GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition, eulerAngles;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Transform parent {
			get { return parentTransform; }
			// Unlike Unity, setting a parent keeps localPosition rather than the world position,
			// and it does not remove the transform from an earlier parent's children.
			set {
				parentTransform = value;
				if(value != null) value.children.Add(this);
			}
		}
		public Vector3 position {
			// Only the parents' offsets add up here; Unity also applies their rotation and scale.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		public void Translate(float x, float y, float z) { localPosition += new Vector3(x, y, z); }
		public Transform GetChild(int index) { return children[index]; }
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void Invoke(string methodName, float time) {
			Engine.invokes.Add((this, methodName, Time.time + time));
		}
		internal void Call(string methodName) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null) method.Invoke(this, null);
		}
	}
}
