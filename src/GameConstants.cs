/// <summary>
/// Game state shared by the scripts across screens and levels.
/// </summary>
public static class GameConstants {
	public static int levelNo;
	public static bool isGameOver;
	public static bool isGamePaused;
	public static bool isGameCompleted;
	public static bool isAttacked;
	public static bool isSlowMotionBullet;
	public static bool wasInGamePlay;
	public static bool purchasingWeapon;
	public static int totalCash;
	public static string SelectedWeaponName;
	public static int SelectedWeaponPoints;
	public static int SelectedWeaponKillPower;
	// -1 while no gun is recommended.
	public static int recommendedWeapon = -1;
}
