using UnityEngine;

/// <summary>
/// The save handler that SaveController loads from the "Assembly" resource and calls by name; the
/// build packs this assembly into that resource. Everything is kept in PlayerPrefs.
/// </summary>
public class SaveHandler {

	public void SetString(string key, string value) {
		PlayerPrefs.SetString(key, value);
	}

	// An unset key reads as empty.
	public string GetString(string key) {
		return PlayerPrefs.GetString(key);
	}

	public int GetHighScore() {
		return PlayerPrefs.GetInt("highScore");
	}

	/// <summary>
	/// stats are GamelogicController.GetStats(): multipliers, distance, collectibles, points per
	/// collectible. The run's score is worked out as GenerateScore does, kept when it beats the
	/// best, and returned.
	/// </summary>
	public int SendScore(int[] stats) {
		int score = Mathf.Clamp(stats[1] + stats[2] * stats[3] * stats[0], 0, 99999);
		if (score > GetHighScore()) {
			PlayerPrefs.SetInt("highScore", score);
		}
		return score;
	}
}
