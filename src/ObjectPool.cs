using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pools of inactive copies, one a prefab. Copies live on through level loads.
/// </summary>
public static class ObjectPool {

	static Dictionary<Component, List<Component>> pools = new Dictionary<Component, List<Component>>();

	// The prefab of each copy out of its pool.
	static Dictionary<Component, Component> spawned = new Dictionary<Component, Component>();

	public static void CreatePool<T>(T prefab) where T : Component {
		if (!pools.ContainsKey(prefab)) {
			pools[prefab] = new List<Component>();
		}
	}

	/// <summary>
	/// Reuses a pooled copy when there is one, else instantiates a new one.
	/// </summary>
	public static T Spawn<T>(T prefab, Vector3 position, Quaternion rotation) where T : Component {
		List<Component> pool = pools[prefab];
		T obj;
		if (pool.Count > 0) {
			obj = (T) pool[pool.Count - 1];
			pool.RemoveAt(pool.Count - 1);
			obj.transform.position = position;
			obj.transform.rotation = rotation;
			obj.gameObject.SetActive(true);
		} else {
			obj = (T) Object.Instantiate(prefab, position, rotation);
			Object.DontDestroyOnLoad(obj);
		}
		spawned[obj] = prefab;
		return obj;
	}

	/// <summary>
	/// Deactivates a spawned copy and keeps it for reuse; any other object is destroyed.
	/// </summary>
	public static void Recycle<T>(T obj) where T : Component {
		Component prefab;
		if (spawned.TryGetValue(obj, out prefab)) {
			spawned.Remove(obj);
			pools[prefab].Add(obj);
			obj.gameObject.SetActive(false);
		} else {
			Object.Destroy(obj.gameObject);
		}
	}

	public static int Count<T>(T prefab) where T : Component {
		List<Component> pool;
		return pools.TryGetValue(prefab, out pool) ? pool.Count : 0;
	}
}
