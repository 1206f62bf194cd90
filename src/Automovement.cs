/*
 * Moves the object sideways at a constant rate measured in fifteenths of the main camera's visible
 * width per second.
 */
using UnityEngine;

public class Automovement : MonoBehaviour {

	private float vel;
	public float speed;
	private static float speedUnit = 0;
	
	void Awake() {
		if(speedUnit == 0) {
			Vector2 min = Camera.main.ViewportToWorldPoint(Vector3.zero);
			Vector2 max = Camera.main.ViewportToWorldPoint(Vector3.one);
			
			// Computed once and shared by every instance; for example, a view 30 units wide gives
			// 2 units, so a speed of 1.5 moves 3 units per second.
			speedUnit = (max.x-min.x)/15;
		}
		vel = speedUnit * speed;
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(vel * Time.deltaTime, 0, 0);
	}
}
