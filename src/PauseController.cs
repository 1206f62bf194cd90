/*
 * Freezes game time by setting Time.timeScale to zero and later restores the value saved at
 * activation. Deactivating when not paused does nothing.
 */
using UnityEngine;

public static class PauseController{
	private static bool isPaused = false;
	private static float timeScaleAtPause = 0;

	public static void Activate(){
		timeScaleAtPause = Time.timeScale;
		Time.timeScale = 0;
		isPaused = true;
	}

	public static void Deactivate(){
		if(isPaused){
			Time.timeScale = timeScaleAtPause;
			isPaused = false;
		}
	}
}
