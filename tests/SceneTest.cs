/*
 * Base for the scene tests: its constructor clears prefs and static game state, redirects console
 * output and loads the scene. Subclasses then drive the scene with text commands and inspect the
 * captured log and objects.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>Each test starts from a fresh scene of the host, with no saved prefs and the game state reset.</summary>
public abstract class SceneTest
{
	readonly StringWriter output = new StringWriter();

	protected SceneTest(string scene)
	{
		PlayerPrefs.DeleteAll();
		// Nulls every public field of GameConstants, which gives value-type fields their defaults,
		// and recommendedWeapon is then set to -1.
		foreach (FieldInfo f in typeof(GameConstants).GetFields()) f.SetValue(null, null);
		GameConstants.recommendedWeapon = -1;
		// Clears the private static reward field, so handlers added in an earlier test do not
		// carry over.
		typeof(ConsoliAds).GetField("onRewardedVideoAdCompletedEvent", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		GSSInAppPurchases.answerPaid = false;
		GooglePlayCenterWrapper.signedIn = false;
		Application.platform = RuntimePlatform.LinuxPlayer;
		Time.timeScale = 1;
		// A new writer for each test catches all console output, so Printed holds only this test's
		// lines.
		Console.SetOut(output);
		Scenes.Register();
		Run("load " + scene);
	}

	protected string Printed { get { return output.ToString(); } }

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines) Commands.Run(line);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }
}
