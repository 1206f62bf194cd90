using UnityEngine;

/// <summary>
/// Rain element of a pattern: once placed, it spawns a pooled cloud at its place.
/// </summary>
public class RainPosition : PatternPosition {

	// Clouds spawned and not yet disabled.
	public static int clouds;

	public float lifeTime;

	// Runs after PatternCreation has placed the element.
	void Start () {
		CloudPool.Instance.Spawn(transform.position, lifeTime);
		clouds++;
	}
}
