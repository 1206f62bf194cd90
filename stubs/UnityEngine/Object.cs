// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members the game calls, run by Engine.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// A destroyed object equals null and tests false, as in Unity.
		public static implicit operator bool(Object o) {
			return !(o is null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b) {
			if (!a || !b) {
				return !a && !b;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object o) {
			return ReferenceEquals(this, o);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Engine.Clone(original, position, rotation);
		}

		public static void Destroy(Object obj) {
			// Only GameObjects can be destroyed in this stub: passing a component throws an
			// InvalidCastException, whereas Unity removes just that component.
			Engine.destroying.Add((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object target) {
			((target as Component)?.gameObject ?? (GameObject)target).persistent = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object {
			List<T> found = new List<T>();
			foreach (Component c in Engine.Live()) {
				if (c is T t) {
					found.Add(t);
				}
			}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, persistent, prefab;

		public GameObject(string name) {
			this.name = name;
			components.Add(transform = new Transform { gameObject = this, awoken = true });
			prefab = Engine.buildingPrefab;
			if (!prefab) {
				Engine.objects.Add(this);
			}
		}

		internal bool activeInHierarchy {
			get { return activeSelf && (transform.parentTransform is null || transform.parentTransform.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			if (!prefab && !Engine.loading && activeInHierarchy) {
				Engine.Wake(c);
			}
			return c;
		}

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T t) {
					return t;
				}
			}
			return default(T);
		}

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!prefab && was != activeInHierarchy) {
				Engine.Activate(this, value);
			}
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			// An unknown tag just gives null here, unlike Unity, which throws for a tag that is
			// not defined.
			return Engine.objects.Find(go => go.tag == tag && go.activeInHierarchy);
		}

		public static GameObject Find(string name) {
			return Engine.objects.Find(go => go.name == name && go.activeInHierarchy);
		}
	}

	public class Component : Object {
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public AudioSource audio {
			get { return GetComponent<AudioSource>(); }
		}

		public Animation animation {
			get { return GetComponent<Animation>(); }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		bool on = true;

		public bool enabled {
			get { return on; }
			set {
				if (on != value) {
					on = value;
					if (awoken && gameObject.activeInHierarchy) {
						Engine.Send(this, value ? "OnEnable" : "OnDisable");
					}
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) {
			Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, at = Time.time + time });
		}

		public void StartCoroutine(IEnumerator routine) {
			Engine.Resume(this, routine);
		}
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public sealed class Transform : Component {
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;
		internal Vector3 localPosition;
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position {
			// Adds the parent's position only, ignoring the parent's rotation and scale, which
			// Unity applies.
			get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
		}

		// Keeps the world position, as Unity does.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public void Translate(float x, float y, float z) {
			position += new Vector3(x, y, z);
		}
	}
}
