// Stand-in for the studio's in-app billing wrapper (GSSInAppPurchases, IGSSInAppPurchases, StoreKit):
// there is no store here, so every purchase answers unpaid; only a test's own call may make it pay.
using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

namespace StoreKit
{
}

public interface IGSSInAppPurchases
{
	void PurchaseSuccessful(string productId);
	void StoreFailPurchaseEventListener();
	void PurchaseCanceled(string productId);
}

public static class GSSInAppPurchases
{
	/// <summary>Set by tests alone: whether the store answers paid.</summary>
	internal static bool answerPaid;

	public static void PurchaseItem(string productId, IGSSInAppPurchases listener)
	{
		Console.WriteLine("[store] purchase of " + productId + (answerPaid ? ": paid" : ": not paid"));
		if (answerPaid) listener.PurchaseSuccessful(productId);
		else listener.StoreFailPurchaseEventListener();
	}
}
