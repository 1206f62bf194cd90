/*
 * Makes the press-to-play text blink by ramping its alpha up and down, reversing the ramp once
 * alpha passes 0 or 1. Frame time comes from realtimeSinceStartup, clamped to 0.001–1 s, so
 * blinking works while game time is frozen.
 */
using UnityEngine;

public class MenuGUI : MonoBehaviour {
	
	public float blink;

	public TextMesh pressToPlay;

	// Use this for initialization
	void Awake () 
	{
		toColor = pressToPlay.color;
		toColor.a = 0;

		actualTime = Time.realtimeSinceStartup;
		oldTime = actualTime;
		deltaTime = 0.1f;
	}

	// Update is called once per frame
	void Update () 
	{
		oldTime = actualTime;
		actualTime = Time.realtimeSinceStartup;
		deltaTime = Mathf.Clamp(Mathf.Abs(actualTime - oldTime),0.001f,1);

		if((blink < 0 && toColor.a < 0) || (blink > 0 && toColor.a > 1))
			blink*=-1;
		toColor.a += blink*deltaTime;
		pressToPlay.color = toColor;


	}

	private Color toColor;

	private float oldTime;
	private float actualTime;
	private float deltaTime;
}
