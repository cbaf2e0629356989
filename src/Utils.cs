using UnityEngine;

public static class Utils {

	/// <summary>
	/// Scales a length from the 960 by 640 design screen to the device screen.
	/// </summary>
	public static float getX(float x) {
		return x * Screen.width / 960f;
	}

	public static float getY(float y) {
		return y * Screen.height / 640f;
	}
}
