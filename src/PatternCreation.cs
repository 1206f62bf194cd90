/*
 * Spawns each element prefab here and has it place itself, turning the one-based lane and altitude
 * in alts into zero-based indices.
 */
using UnityEngine;

public class PatternCreation : MonoBehaviour {

	public GameObject[] elements;
	public Vector2[] alts;

	// Use this for initialization
	void Awake () {

		GameObject tmp;
			// alts must have at least as many entries as elements, since entries are paired by
			// index.
			for(int i = 0; i<elements.Length; i++) {
				tmp = (GameObject) Instantiate(elements[i], transform.position, transform.rotation);
				tmp.GetComponent<PatternPosition>().SetElement((int)alts[i].x-1, (int)alts[i].y-1, gameObject);
		}
	}
}
