// Stand-in for the Google Play Games sign-in wrapper: no sign-in service here; signing in always
// succeeds and is printed, and the achievements screen is printed.
using System;

public static class GooglePlayCenterWrapper
{
	internal static bool signedIn;

	public static bool isSignedIn() { return signedIn; }

	public static void beginSignIn()
	{
		signedIn = true;
		Console.WriteLine("[play games] signed in");
	}

	public static void showAcievements() { Console.WriteLine("[play games] achievements shown"); }
}
