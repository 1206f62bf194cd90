using UnityEngine;

public class ExitMobile : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		// Escape is the Android back button, so back quits the app.
		if (Input.GetKeyDown (KeyCode.Escape)) {
            Application.Quit();
        }
	}
}
