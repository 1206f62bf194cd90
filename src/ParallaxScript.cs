using UnityEngine;

/// <summary>
/// Background layer that scrolls sideways by speed and wraps after width; StopParallax and
/// ResumeParallax stop and restart every layer and the spawner.
/// </summary>
public class ParallaxScript : MonoBehaviour {

	public static bool running = true;

	public float speed;
	public float width;

	void Update () {
		if (running) {
			transform.Translate(speed * Time.deltaTime, 0, 0);
			if (transform.position.x <= -width) {
				transform.Translate(width, 0, 0);
			}
		}
	}

	public static void StopParallax() {
		running = false;
	}

	public static void ResumeParallax() {
		running = true;
	}
}
