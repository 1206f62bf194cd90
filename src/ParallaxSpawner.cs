using UnityEngine;

/// <summary>
/// Every interval seconds, while the parallax runs, sends a random pattern of the present
/// difficulty from its own place.
/// </summary>
public class ParallaxSpawner : MonoBehaviour {

	// Set by GamelogicController as the score passes its thresholds.
	public GameObject[] patterns;

	public float interval;

	private float nextSpawn;

	void Start () {
		nextSpawn = Time.time + interval;
	}

	void Update () {
		if (ParallaxScript.running && Time.time >= nextSpawn) {
			nextSpawn = Time.time + interval;
			Instantiate(patterns[Random.Range(0, patterns.Length)], transform.position, Quaternion.identity);
		}
	}
}
