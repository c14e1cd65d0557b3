// Stand-in for the Unity engine (Unity can't run here): the parts the scripts use; nothing is drawn or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer {
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class Sprite : Object {}

	public class Collider2D : Component {}

	public class TextMesh : Component {
		public string text;
	}

	public class GUIText : Component {
		public string text;
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioClip : Object {
		public float length { get; internal set; }
	}

	public class AudioSource : Component {
		public float volume = 1f;
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true here once set, while in Unity it turns false when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public class AnimationEvent {
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object {
		public float length;
		internal List<AnimationEvent> events = new List<AnimationEvent>();
		public void AddEvent(AnimationEvent evt) { events.Add(evt); }
	}

	public class AnimationState {
		internal AnimationClip clip;
		internal bool playing, fromStart;
		internal float time;
		public float speed = 1f;
		public float normalizedTime {
			get { return time / clip.length; }
			set { time = value * clip.length; }
		}
	}

	public class Animation : Component {
		public AnimationClip clip;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] { get { return states[name]; } }
		public void AddClip(AnimationClip clip, string newName) {
			states[newName] = new AnimationState { clip = clip };
			if(this.clip == null) this.clip = clip;
		}
		public void Play() {
			foreach(AnimationState state in states.Values.Where(s => s.clip == clip)) {
				state.playing = true;
				state.fromStart = true;
			}
		}
		public void Stop() {
			foreach(AnimationState state in states.Values) {
				state.playing = false;
				state.time = 0f;
			}
		}
		// Moves the playing states on by one frame and fires the events whose time they pass.
		internal void Step() {
			foreach(AnimationState state in states.Values.Where(s => s.playing).ToList()) {
				float from = state.time;
				float to = System.Math.Clamp(from + state.speed * Time.deltaTime, 0f, state.clip.length);
				bool first = state.fromStart;
				state.fromStart = false;
				state.time = to;
				if(to == 0f || to == state.clip.length) {
					state.playing = false;
					state.time = 0f;
				}
				foreach(AnimationEvent evt in state.clip.events) {
					if((first || evt.time != from) && Mathf.Between(evt.time, from, to)) {
						gameObject.SendMessage(evt.functionName);
					}
				}
			}
		}
	}
}
