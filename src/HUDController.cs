using UnityEngine;

/// <summary>
/// Redraws the score every frame as five zero-padded digits, e.g. 42 becomes "00042".
/// </summary>
public class HUDController : MonoBehaviour {
	
	public TextMesh score;

	GamelogicController _logic;
	
	// Use this for initialization
	void Awake () 
	{

		_logic = GameController.Instance.Logic();
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		score.text = _logic.GetScore().ToString("00000");
	}
}
