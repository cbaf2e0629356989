using UnityEngine;

/// <summary>
/// The rating dialog; the main menu sends showRateUs once it has activated it.
/// </summary>
public class RateUsDialog : MonoBehaviour {

	void showRateUs(GameObject menu) {
		iTween.PunchScale(gameObject, iTween.Hash("x", 0.2f, "y", 0.2f, "time", 0.5f));
	}
}
