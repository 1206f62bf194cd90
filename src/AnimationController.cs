/*
 * Advances every state of the attached Animation by real elapsed time, so animations keep playing
 * even while Time.timeScale is zero.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour {


	private float lastTime;
	void Awake(){
		lastTime = Time.realtimeSinceStartup;
	}

	// Update is called once per frame
	void Update () {

		foreach (AnimationState state in animation) {
			state.weight = 1;
			state.enabled = true;
			state.time += Time.realtimeSinceStartup - lastTime; 
		}
		lastTime = Time.realtimeSinceStartup;
	}
}
