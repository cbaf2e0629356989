// Stand-in for the ConsoliAds ad SDK and the studio's ad wrappers (ConsoliGSSUtills,
// ConsoliPELDERIXUtills): no ad network here, so each ad is printed; the rewarded video plays to its end.
using System;
using UnityEngine;

public class ConsoliAds : MonoBehaviour
{
	public static ConsoliAds Instance;
	public static event Action onRewardedVideoAdCompletedEvent;

	void Awake() { Instance = this; }

	public void LogScreen(string screen) { Console.WriteLine("[ads] screen: " + screen); }

	internal static void RewardedVideoCompleted()
	{
		if (onRewardedVideoAdCompletedEvent != null) onRewardedVideoAdCompletedEvent();
	}
}

public static class ConsoliGSSUtills
{
	/// <summary>Slot 4 is the rewarded video.</summary>
	public static void showAd(int slot)
	{
		Console.WriteLine("[ads] ad shown in slot " + slot);
		if (slot == 4) ConsoliAds.RewardedVideoCompleted();
	}
}

public static class ConsoliPELDERIXUtills
{
	public static void showExitAd() { Console.WriteLine("[ads] exit ad shown"); }
	public static void SendEmail(string subject) { Console.WriteLine("[mail] " + subject); }
}
