/*
 * Holds an animal's facing flag and animation value, with no behaviour.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
	public enum CurrentAnimation {
		RunLoop
	}

	public bool facingLeft;
	public CurrentAnimation currentAnimation_;
}
