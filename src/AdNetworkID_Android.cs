/// <summary>
/// Store identifiers of the Android build; placeholder values.
/// </summary>
public static class AdNetworkID_Android {
	public const string PACKAGE_NAME = "com.example.hunting";
	public const string MORE_APPS_URL = "market://search?q=pub:Example+Studio";
}
