/*
 * Turns touches into static input state that other code polls: buttons pressed on touch begin, a
 * horizontal axis from arrow colliders, and jump held, pressed and released flags. isJumpDown and
 * isJumpUp return their flag and clear it, so each press or release is seen by one reader only.
 */
using UnityEngine;

public class TouchInput : MonoBehaviour {

	public Transform rightPosition;

	public Transform leftPosition;

	public Camera GUICamera;

	public LayerMask layer;

	/// <summary>
	/// Set when an arrow touch has already set the axis this frame; later arrow touches are
	/// ignored.
	/// </summary>
	bool modDir = false;

	static float horizontalAxis = 0;
    static bool jump = false;
    static int jumpFinger;
    public static bool jumpDown = false;
    public static bool jumpUp = false;
    Collider2D hit;
	Touch touch;

    public static bool isJumpDown()
    {
        bool temp = jumpDown;
        jumpDown = false;
        return temp;
    }

    public static bool isJumpUp()
    {
        bool temp = jumpUp;
        jumpUp = false;
        return temp;
    }

    public static bool isJump()
    {
        return jump;
    }

	public static float getHorizontalAxis()
	{
		return horizontalAxis;
	}

	void Update () 
	{
		modDir = false;

		for (int i = 0; i < Input.touchCount; i++) 
		{
			touch = Input.GetTouch(i);
			
			// The finger that pressed the jump releases it wherever it lifts or is cancelled.
			if (jump && touch.fingerId == jumpFinger && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled))
			{
				jump = false;
				jumpUp = true;
			}

			// Touches are hit-tested against colliders in the given layer; past the release above, a
			// touch that hits nothing is ignored.
			if ((hit = Physics2D.OverlapPoint(GUICamera.ScreenToWorldPoint(touch.position), layer)))
			{
                if (hit.tag == "Button" && touch.phase == TouchPhase.Began)
				{
                    hit.gameObject.GetComponent<Button>().Press();
				}
				else if (hit.tag == "Arrow")
				{
					if(!modDir)
					{
						modDir = true;
						horizontalAxis = hit.gameObject.GetComponent<ArrowDirection>().direction;
					}
				}
				else
				{
					if(touch.phase == TouchPhase.Began)
					{
						// The finger is remembered so its release anywhere on screen ends the
						// jump.
						jump = true;
                        jumpDown = true;
                        jumpFinger = touch.fingerId;
					}

					if(touch.phase == TouchPhase.Ended)
					{
						jump = false;
                        jumpUp = true;
					}
				}
			}
		}

		// With no arrow under any touch the axis falls back to 0.
		if(!modDir)
			horizontalAxis = 0;

	}
}
