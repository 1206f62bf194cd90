/*
 * A pickup that, on its first trigger contact with an object tagged "Player", reports a multiplier
 * and/or a collectible to the game logic. It then starts its "Take" animation and plays one random
 * take sound.
 */
using UnityEngine;

public class Item : MonoBehaviour {

	// Item Type
	public bool multiplier;
	public bool collectible;
	
	private bool taken;

	public AudioClip[] takeSound;

	void Awake () {
		taken = false;
	}
	
	public void Take() {
		if(multiplier) {
			GameController.Instance.Logic().GetMultiplier();
		}
		
		if(collectible) {
			GameController.Instance.Logic().GetCollectible();
		}

		GetComponent<Animator>().SetTrigger("Take");

		// takeSound needs at least one clip; integer Random.Range picks an index from 0 to
		// Length-1.
		GameController.Instance.Audio ().playSoundOneShot (takeSound [Random.Range (0, takeSound.Length)]);
	}
	
	private void Autodestroy() {
		Destroy (gameObject);
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		// The taken flag stops a second contact from scoring the item again.
		if(!taken) {
			if(other.tag == "Player") {
				taken = true;
				Take();
			}
		}
	}
}
