using UnityEngine;

/// <summary>
/// The runner: while alive it moves with the arrows, jumps from the ground, falls under
/// GamePhysics.gravity and dies in a cloud's dead zone.
/// </summary>
public class Player : MonoBehaviour {

	public float speed;
	public float jumpSpeed;

	private float ground;
	private float velocity;

	void Awake () {
		ground = transform.position.y;
	}

	void Update () {
		if (!GameController.Instance.Logic().isAlive()) {
			return;
		}
		Vector3 pos = transform.position;
		pos.x += TouchInput.getHorizontalAxis() * speed * Time.deltaTime;
		// isJumpDown clears the press, so it is read each frame, and a press in the air is lost.
		if (TouchInput.isJumpDown() && pos.y <= ground) {
			velocity = jumpSpeed;
		}
		velocity += GamePhysics.gravity * Time.deltaTime;
		pos.y += velocity * Time.deltaTime;
		if (pos.y <= ground) {
			pos.y = ground;
			velocity = 0;
		}
		transform.position = pos;
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "DeadZone") {
			GameController.Instance.Logic().Death();
		}
	}
}
