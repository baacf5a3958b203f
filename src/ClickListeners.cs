using UnityEngine;

/// <summary>
/// On the player. While the bear is attacking, PlayerJoyStick does not steer.
/// </summary>
public class ClickListeners : MonoBehaviour {
	public bool isBearAttacking;
}
