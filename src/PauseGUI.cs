/*
 * Animates the pause overlay: creation freezes game time and parks the lines at their exit x, and
 * Update eases them toward x = 0 with a 60% background. After Exit it eases them out at a quarter
 * of the entry speed while fading the background to clear, then after half a second restores time,
 * clears the pause flag and destroys itself. Enter and Exit also lower and restore the music
 * target volume.
 */
using UnityEngine;

public class PauseGUI : MonoBehaviour {

	//Transform de las lineas
	public Transform exitRight;
	public Transform exitLeft;

	public SpriteRenderer background;

	//Lineas izquierdas y derechas
	public Transform[] linesRight;
	public Transform[] linesLeft;

	//Referencias a los estados de entrada y salida
	bool enter = false;
	bool exit = false;

	//Velocidad de entrada y salida
	public float smooth;

	//Calculo para la desaparicion
	private float ToDestroy;

	// Use this for initialization
	void Awake () 
	{
		enter = true;
		// Update still runs with timeScale 0, and all timing here uses realtimeSinceStartup.
		Time.timeScale = 0;

		//Para arriba las lineas
		for(int i = 0; i < linesRight.Length; i++)
		{
			auxPos = linesRight[i].position;
			auxPos.x = exitRight.position.x;
			linesRight[i].position = auxPos;
		}
		
		for(int i = 0; i < linesLeft.Length; i++)
		{
			auxPos = linesLeft[i].position;
			auxPos.x = exitLeft.position.x;
			linesLeft[i].position = auxPos;
		}
	}
	
	void Update () 
	{
		if(enter)
		{
			auxColor = background.color;
			auxColor.a = 0.6f;
			background.color = Color.Lerp(background.color,auxColor,0.1f);

			for(int i = 0; i < linesRight.Length;i++)
			{
				// Entry ends when any right line passes below x = 0.05, or any left line above it.
				if(linesRight[i].transform.position.x < 0.05f)
				{
					enter = false;
					break;
				}
				auxPos = linesRight[i].transform.position;
				auxPos.x = Mathf.Lerp(auxPos.x,0,smooth);
				linesRight[i].transform.position = auxPos;
			}
			
			for(int i = 0; i < linesLeft.Length;i++)
			{
				if(linesLeft[i].transform.position.x > 0.05f)
				{
					enter = false;
					break;
				}
				auxPos = linesLeft[i].transform.position;
				auxPos.x = Mathf.Lerp(auxPos.x,0,smooth);
				linesLeft[i].transform.position = auxPos;
			}
		}
		else if(exit)
		{
			auxColor = background.color;
			auxColor.a = 0;
			background.color = Color.Lerp(background.color,auxColor,0.2f);

			for(int i = 0; i < linesRight.Length;i++)
			{
				if(Mathf.Abs(linesRight[i].transform.position.x - exitRight.transform.position.x) < 0.5f)
					break;
				
				auxPos = linesRight[i].transform.position;
				auxPos.x = Mathf.Lerp(auxPos.x,exitRight.position.x,smooth/4);
				linesRight[i].transform.position = auxPos;
			}
			
			for(int i = 0; i < linesLeft.Length;i++)
			{
				if(Mathf.Abs(linesLeft[i].transform.position.x - exitLeft.transform.position.x) < 0.5f)
					break;
				
				auxPos = linesLeft[i].transform.position;
				auxPos.x = Mathf.Lerp(auxPos.x,exitLeft.position.x,smooth/4);
				linesLeft[i].transform.position = auxPos;
			}

			// Time and the pause flag are restored only here, once the fade has had 0.5 s of real
			// time.
			if(Time.realtimeSinceStartup >= ToDestroy)
			{
				Time.timeScale = 1;
				GameController.Instance.Logic().pause = false;
				Destroy(gameObject);
			}
		}
	}

	public void Enter()
	{
		enter = true;
		// AudioController eases toward 0.05 over several frames rather than cutting the music at
		// once.
		GameController.Instance.Audio().musicVolume(0.05f);
	}
	
	public void Exit()
	{
		exit = true;
		GameController.Instance.Audio().musicVolume(1f);
		ToDestroy = Time.realtimeSinceStartup + 0.5f;
	}
	
	private Vector3 auxPos = Vector3.zero;
	
	private Color auxColor = Color.black;
}
