/*
 * Drives the Level2 scene with text commands and checks the predator charge: the roars, the attack
 * on the player, slow motion, death and game over, and the animals' idle animation cycle. Each
 * test starts from the state the SceneTest base prepares, advances time with wait commands, and
 * reads the console log through Printed and scene objects through Find.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class Level2Tests : SceneTest
{
	public Level2Tests() : base("Level2") { }

	/// <summary>
	/// Reads the legacy Animation component on the first child of the named object, where the clip
	/// state lives; this fails if the object or its child is missing.
	/// </summary>
	static Animation Model(string animal) { return Find(animal).transform.GetChild(0).animation; }

	[Fact]
	public void ChargingPredatorsKillThePlayer()
	{
		// The startDeerRunning message starts the charge, and both predators have already roared
		// one second in.
		Run("send Predators startDeerRunning", "wait 1");
		Assert.Contains("[sound] Lion: lion roar", Printed);
		Assert.Contains("[sound] TRexPrefab: Dino Roar", Printed);
		// At 9.5 s in total the attack has landed and the player is tilted to about 29 degrees on
		// x, compared to one decimal place.
		Run("wait 8.5");
		Assert.Contains("Player attacked", Printed);
		Assert.Equal(29, Find("Player").transform.localEulerAngles.x, 1);
		// At 12.5 s the blood shows, time runs at normal speed again and the death sound has
		// played.
		Run("wait 3");
		Assert.NotNull(Find("blood splatter"));
		Assert.True(GameConstants.isAttacked);
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("[sound] Proxy Handler: player death", Printed);
		Run("wait 2");
		Assert.Equal(30, Find("Player").transform.localEulerAngles.z, 1);
		Assert.True(GameConstants.isGameOver);
		// Each message appears exactly once, so the extra waits neither repeat the attack nor fail
		// the mission twice.
		Assert.Single(Regex.Matches(Printed, "Player attacked"));
		Assert.Single(Regex.Matches(Printed, "Mission failed"));
	}

	[Fact]
	public void HittingTheChargerDuringSlowMotionAvertsTheDeath()
	{
		// After 10 s the game runs at 0.05 speed, and tagging the lion Hitted in that window must
		// keep the player alive.
		Run("send Predators startDeerRunning", "wait 10");
		Assert.Equal(0.05f, Time.timeScale);
		Find("Lion").tag = "Hitted";
		Run("wait 5");
		Assert.Null(Find("blood splatter"));
		Assert.False(GameConstants.isGameOver);
	}

	[Fact]
	public void LastBulletStopsTheRun()
	{
		// lastBulletFired is sent 7 s into the run, and the lion's position captured right after
		// must not change over the next second.
		Run("send Predators startDeerRunning", "wait 7", "send Predators lastBulletFired");
		Vector3 at = Find("Lion").transform.position;
		Run("wait 1");
		Assert.Equal(at, Find("Lion").transform.position);
	}

	[Fact]
	public void AnimalsCycleTheirAnimationsWithSpeedAndSound()
	{
		// The lion is in Idle at the start and at 2.5 s, in Idle2 at 4.5 s and back in Idle at 6.5
		// s, while the TRex plays Idle2 at 1.5 speed and growls during the cycle.
		Assert.True(Model("Lion").IsPlaying("Idle"));
		Run("wait 2.5");
		Assert.True(Model("Lion").IsPlaying("Idle"));
		Assert.True(Model("TRexPrefab").IsPlaying("Idle2"));
		Assert.Equal(1.5f, Model("TRexPrefab")["Idle2"].speed);
		Run("wait 2");
		Assert.True(Model("Lion").IsPlaying("Idle2"));
		Run("wait 2");
		Assert.True(Model("Lion").IsPlaying("Idle"));
		Assert.Contains("[sound] TRexPrefab: TRex growl", Printed);
	}

	[Fact]
	public void AnimationCycleStopsOnceTheAnimalIsHitOrTheGameIsOver()
	{
		// Both stop conditions are set before any wait, so neither model is playing at 2.5 s,
		// although only the lion is tagged.
		Find("Lion").tag = "Hitted";
		GameConstants.isGameOver = true;
		Run("wait 2.5");
		Assert.False(Model("Lion").isPlaying);
		Assert.False(Model("TRexPrefab").isPlaying);
	}
}
