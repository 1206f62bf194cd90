/*
 * Drives the end-of-game overlay: on creation it stops game time, fills score, record and a random
 * phrase, and parks the line transforms at their exit x. Update runs an enter phase that eases
 * lines toward x = 0 and the background to 60% alpha, and after Exit an exit phase that eases them
 * back and resets the level.
 */
using UnityEngine;

public class EndGUI : MonoBehaviour {

	//Transform de las lineas
	public Transform exitRight;
	public Transform exitLeft;

	public SpriteRenderer background;

	//Lineas izquierdas y derechas
	public Transform[] linesRight;
	public Transform[] linesLeft;

	//Campo para el record
	public TextMesh record;

	//Campo para el score
	public TextMesh score;

	//Campo para la frase
	public TextMesh frase;

	public MenuGUI blinkingRecord;

	//Texto de frase
	public string[] frases;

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
		blinkingRecord.enabled = false;
		// Game time is frozen here, so timing below uses realtimeSinceStartup instead of scaled
		// time.
		Time.timeScale = 0;
		score.text = GameController.Instance.Logic().GetScore().ToString("00000");
		record.text = GameController.Instance.Save().GetHighScore().ToString("00000");
		frase.text = frases[Random.Range(0,frases.Length)];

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
				// Entry stops as soon as any right line is within 0.05 of the centre; with smooth
				// 0.1 a line at x = 10 moves to 9, then 8.1, and so on.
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
				// The left test is mirrored: a left line ends entry once its x exceeds 0.05.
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
			auxColor.a = 1;
			background.color = Color.Lerp(background.color,auxColor,0.1f);

			for(int i = 0; i < linesRight.Length;i++)
			{
				// A line within 0.5 of its exit point ends the loop, leaving later lines unmoved
				// that frame.
				if(Mathf.Abs(linesRight[i].transform.position.x - exitRight.transform.position.x) < 0.5f)
					break;

				auxPos = linesRight[i].transform.position;
				auxPos.x = Mathf.Lerp(auxPos.x,exitRight.position.x,smooth/7);
				linesRight[i].transform.position = auxPos;
			}

			for(int i = 0; i < linesLeft.Length;i++)
			{
				if(Mathf.Abs(linesLeft[i].transform.position.x - exitLeft.transform.position.x) < 0.5f)
					break;

				auxPos = linesLeft[i].transform.position;
				auxPos.x = Mathf.Lerp(auxPos.x,exitLeft.position.x,smooth/7);
				linesLeft[i].transform.position = auxPos;
			}

			// Setting ToDestroy to infinity makes the level reset run only once.
			if(Time.realtimeSinceStartup >= ToDestroy)
			{
				ToDestroy = Mathf.Infinity;
				ResetLevel();
			}
		}
	}

	public void Record()
	{
		// Copies the shown score text so the record field matches it without formatting again.
		record.text = score.text;
		frase.text = "¡NUEVO RECORD!";
		blinkingRecord.enabled = true;
	}

	public void Enter()
	{
		enter = true;
	}

	public void Exit()
	{
		exit = true;
		// Half a second of real time passes before the reset, letting the exit animation play.
		ToDestroy = Time.realtimeSinceStartup + 0.5f;
	}

	private void ResetLevel()
	{
		GameController.Instance.Level().ResetLevel();
	}

	private Vector3 auxPos = Vector3.zero;

	private Color auxColor = Color.black;
}
