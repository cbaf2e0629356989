using UnityEngine;

/// <summary>
/// Shows the power bars of one gun on the weapon selection screen.
/// </summary>
public class BarScaleScript : MonoBehaviour {
	public GameObject[] powerBarsArray;

	/// <summary>
	/// gunNum is one-based.
	/// </summary>
	public void showPowers(int gunNum) {
		for (int i = 0; i < powerBarsArray.Length; i++) {
			powerBarsArray[i].SetActive(i == gunNum - 1);
		}
	}
}
