/*
 * Reloads the current scene or loads a named scene, both through a black transition.
 */
using UnityEngine;

public class LevelController{
	public LevelController(){
	}
	
	//Resets the level
	public void ResetLevel(){
		Transition.LoadLevel(Application.loadedLevelName, Color.black);
	}
	
	public void LoadLevel(string lvl){
		Transition.LoadLevel(lvl, Color.black);
	}
	
}
