using UnityEngine;

/// <summary>
/// Keeps the best scores with their players' names in PlayerPrefs, highest first.
/// </summary>
public class highscoremanager : MonoBehaviour {

	public static highscoremanager _instance;
	public int maxScores = 10;

	void Awake () {
		_instance = this;
	}

	public void SaveHighScore (string name, int score) {
		// A higher score takes the place and pushes the entry it replaces one place down; an empty
		// place (-1) ends the walk.
		for (int i = 0; i < maxScores && score >= 0; i++) {
			int oldScore = PlayerPrefs.GetInt ("HighScore" + i, -1);
			if (score > oldScore) {
				string oldName = PlayerPrefs.GetString ("HighScoreName" + i);
				PlayerPrefs.SetInt ("HighScore" + i, score);
				PlayerPrefs.SetString ("HighScoreName" + i, name);
				score = oldScore;
				name = oldName;
			}
		}
	}
}
