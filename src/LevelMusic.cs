/*
 * Starts this level's music clip through the audio controller as soon as the object wakes.
 */
using UnityEngine;

public class LevelMusic : MonoBehaviour {

	public AudioClip clip;

	void Awake () {
		GameController.Instance.Audio().playLevelMusic(clip);
	}
}
