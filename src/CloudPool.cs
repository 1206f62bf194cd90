/*
 * Keeps a pool of cloud objects loaded from resources, kept across scenes and exposed as a static
 * instance. Awake prewarms three clouds by spawning and recycling them when the pool holds fewer
 * than three; Spawn places a cloud and a coroutine recycles it after the given seconds.
 */
using UnityEngine;
using System.Collections;

public class CloudPool : MonoBehaviour 
{
	public static CloudPool Instance;
	public Cloud cloudPrefab;
	
	void Awake()
	{
		DontDestroyOnLoad(this);
		Instance=this;
		SetPool();
	}

	public void SetPool()
	{
		cloudPrefab = Resources.Load<Cloud>("Prefabs/GameElements/Cloud");
		
		cloudPrefab.CreatePool();
		if (ObjectPool.Count(cloudPrefab) < 3)
		{
			Cloud uno = cloudPrefab.Spawn();
			Cloud dos = cloudPrefab.Spawn();
			Cloud tres = cloudPrefab.Spawn();
			uno.Recycle();
			dos.Recycle();
			tres.Recycle();
		}
	}

	public void Spawn(Vector3 position, float maxLifeTime)
	{
		StartCoroutine(DeleteSpawn(cloudPrefab.Spawn(position),maxLifeTime));
	}

	IEnumerator DeleteSpawn(Cloud c, float time)
	{
		yield return new WaitForSeconds(time);
		c.Recycle();
	}
}
