using UnityEngine;

/// <summary>
/// The player's view (on the object tagged FPS), told by the animals and the missile what happens
/// to the player.
/// </summary>
public class FPS : MonoBehaviour {

	public void MissionFailed() {
		GameConstants.isGameOver = true;
		Debug.Log("Mission failed");
	}

	public void playerGoAttacked() {
		Debug.Log("Player attacked");
	}

	public void shakeHelicopter() {
		iTween.ShakePosition(gameObject, iTween.Hash("x", 0.3f, "y", 0.3f, "time", 0.5f));
	}
}
