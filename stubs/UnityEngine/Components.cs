// Stand-in for Unity's built-in components and assets (audio, animation, rendering, camera,
// 2D colliders): plain state, except that AudioSource prints each clip it starts and Animator
// sends the animation events registered for a trigger.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {
	public sealed class AudioClip : Object {
		public readonly float length;

		public AudioClip(string name, float length) {
			this.name = name;
			this.length = length;
		}
	}

	public sealed class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool playOnAwake = true;

		public void Play() {
			Started(clip);
		}

		public void PlayOneShot(AudioClip oneShot) {
			Started(oneShot);
		}

		public void PlayScheduled(double time) {
			Started(clip);
		}

		public void Pause() {
		}

		public void Stop() {
		}

		void Started(AudioClip started) {
			if (started) {
				Console.WriteLine("Audio: " + started.name + " volume " + volume.ToString("0.00", CultureInfo.InvariantCulture));
			}
		}
	}

	public sealed class AnimationEvent {
		public float time;
		public string functionName;
		public Object objectReferenceParameter;
	}

	public sealed class Animator : Behaviour {
		// The events of the clip that each trigger starts, as the animator controller holds them.
		public Dictionary<string, AnimationEvent[]> clips = new Dictionary<string, AnimationEvent[]>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly List<KeyValuePair<float, AnimationEvent>> pending = new List<KeyValuePair<float, AnimationEvent>>();
		string state;

		// A trigger enters its clip, dropping the events left of the last one; the present clip is
		// not entered again.
		public void SetTrigger(string name) {
			if (name != state && clips.TryGetValue(name, out AnimationEvent[] events)) {
				state = name;
				pending.Clear();
				foreach (AnimationEvent e in events) {
					pending.Add(new KeyValuePair<float, AnimationEvent>(Time.time + e.time, e));
				}
			}
		}

		public void SetBool(string name, bool value) {
			bools[name] = value;
		}

		void Update() {
			foreach (KeyValuePair<float, AnimationEvent> p in pending.ToArray()) {
				if (p.Key <= Time.time && pending.Remove(p)) {
					Engine.SendObject(gameObject, p.Value.functionName, p.Value.objectReferenceParameter);
				}
			}
		}

		void OnDisable() {
			state = null;
			pending.Clear();
		}
	}

	public sealed class AnimationState {
		public float weight;
		public bool enabled;
		public float time;
	}

	public sealed class Animation : Behaviour, IEnumerable {
		public int clipCount;
		AnimationState[] states;

		public IEnumerator GetEnumerator() {
			if (states == null) {
				states = new AnimationState[clipCount];
				for (int i = 0; i < clipCount; i++) {
					states[i] = new AnimationState();
				}
			}
			return states.GetEnumerator();
		}
	}

	public sealed class ParticleSystem : Component {
		public bool enableEmission;
	}

	public sealed class Sprite : Object {
	}

	public sealed class SpriteRenderer : Behaviour {
		public Color color = Color.white;
		public Sprite sprite;
	}

	public sealed class TextMesh : Component {
		public string text;
		public Color color = Color.white;
	}

	public sealed class TextAsset : Object {
		public TextAsset(string text) {
			this.text = text;
		}

		public string text { get; }
	}

	// Orthographic, over the whole screen.
	public sealed class Camera : Behaviour {
		public float orthographicSize = 5;

		public static Camera main {
			get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
		}

		public Vector3 ViewportToWorldPoint(Vector3 v) {
			float height = orthographicSize, width = height * Screen.width / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (v.x * 2 - 1) * width, c.y + (v.y * 2 - 1) * height, v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			return ViewportToWorldPoint(new Vector3(p.x / Screen.width, p.y / Screen.height, p.z));
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			float height = orthographicSize, width = height * Screen.width / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / width + 1) / 2 * Screen.width, ((p.y - c.y) / height + 1) / 2 * Screen.height, 0);
		}
	}

	public class Collider2D : Behaviour {
		internal virtual Vector2 half {
			get { return new Vector2(0, 0); }
		}

		internal bool Overlaps(Collider2D other) {
			Vector3 a = transform.position, b = other.transform.position;
			return Mathf.Abs(a.x - b.x) < half.x + other.half.x && Mathf.Abs(a.y - b.y) < half.y + other.half.y;
		}

		internal bool Contains(Vector2 point) {
			Vector3 a = transform.position;
			return Mathf.Abs(a.x - point.x) < half.x && Mathf.Abs(a.y - point.y) < half.y;
		}
	}

	public sealed class BoxCollider2D : Collider2D {
		public Vector2 size = Vector2.one;

		internal override Vector2 half {
			get { return size * 0.5f; }
		}
	}
}
