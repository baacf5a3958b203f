using UnityEngine;

/// <summary>
/// One level's setup: its target score, time limit and the point the player starts from.
/// </summary>
[System.Serializable]
public class LevelInfo {
	public int targetScore;
	public int timeLimit;
	public GameObject randomPoistion;
}

/// <summary>
/// On the scene object named "Levels". The entries are scene data, filled in the scene.
/// </summary>
public class Levels : MonoBehaviour {
	public LevelInfo[] lInfo;
}
