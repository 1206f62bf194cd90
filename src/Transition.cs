/*
 * Covers a scene change with a coloured sprite that survives loading: LoadLevel creates it, WakeUp
 * starts it transparent aiming at full alpha, and Update fades in until alpha reaches 0.98, then
 * loads the level once. When the new level loads, the target alpha drops to 0 and the sprite fades
 * out and is destroyed below 0.1.
 */
using UnityEngine;

public class Transition : MonoBehaviour {

	public float inTime;
	public float outTime;

	bool exitNow;

	SpriteRenderer sprite;

	public Color col;

	public string lvl;

	bool levelChanged;



	public void WakeUp()
	{
		DontDestroyOnLoad(this.gameObject);
		sprite = this.GetComponent<SpriteRenderer>();
		exitNow = false;
		col.a = 0;
		sprite.color = col;
		levelChanged= false;
		col.a = 1;
	}

	void Update ()
	{
		if(!exitNow)
		{
			sprite.color = Color.Lerp(sprite.color,col,inTime);
			if(sprite.color.a >= 0.98f)
				ChangeLevel();
		}
		else
		{
			sprite.color = Color.Lerp(sprite.color,col,outTime);
			if(sprite.color.a <= 0.1f)
				Destroy(this.gameObject);
		}
	}

	private void ChangeLevel()
	{
		if(!levelChanged)
		{
			levelChanged = true;
			Application.LoadLevel(lvl);
		}
	}

	void OnLevelWasLoaded(int level)
	{
		exitNow = true;
		col.a = 0;
	}

	public static void LoadLevel(string level, Color color)
	{

		Transition transition = ((GameObject)Instantiate(Resources.Load<GameObject>("Prefabs/Transition"),new Vector3(0,0,-58),Quaternion.identity)).GetComponent<Transition>();
		transition.col = color;
		transition.lvl = level; 
		transition.WakeUp();
	}
}
