using UnityEngine;

/// <summary>
/// Score of the mission, on the object tagged "Scoreboard".
/// </summary>
public class ScoreDisplay : MonoBehaviour {
	int miScore = 0;

	public void ScoreAdd(int _iScore) {
		miScore += _iScore;
	}
}
