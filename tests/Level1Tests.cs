/*
 * Plays the Level1 scene through scripted wait, send, mouse and load steps. It checks the deer
 * herd, the missile, the zoom knob, screen-scaled GUI sizes and the oil tank. The game's state
 * flags in GameConstants are static and are set directly by the tests, and a test that loads the
 * scene again resets them by hand before going on. Herd timing works by alerting the Herd object
 * with startDeerRunning and then waiting a set number of seconds.
 */
using UnityEngine;
using Xunit;

public class Level1Tests : SceneTest
{
	public Level1Tests() : base("Level1") { }

	static GameObject Deer(int n) { return Find("Deer" + n); }

	[Fact]
	public void HerdWalksToItsPlacesThenIdles()
	{
		Run("wait 1");
		for (int i = 1; i <= 3; i++)
		{
			Assert.Equal(Find("movePos" + i).transform.position, Deer(i).transform.position);
			Assert.True(Deer(i).transform.GetChild(0).animation.IsPlaying("Idle"));
		}
	}

	[Fact]
	public void AlertedHerdFleesThenTheMissionFails()
	{
		Run("wait 1", "send Herd startDeerRunning", "wait 1");
		Assert.True(Deer(1).transform.GetChild(0).animation.IsPlaying("Surprised"));
		Run("wait 1");
		Assert.Equal("Running", Deer(2).tag);
		Run("wait 2");
		Assert.InRange(Deer(1).transform.localEulerAngles.y, 314, 318);
		Assert.False(GameConstants.isGameOver);
		Run("wait 3");
		Assert.Equal(Find("fleePoint3").transform.position, Deer(3).transform.position);
		Assert.True(GameConstants.isGameOver);
		Assert.Contains("Mission failed", Printed);
	}

	[Fact]
	public void FleeingFailsOnlyOnceEveryUnhitAnimalHasFledAndNotAfterCompletion()
	{
		// Deer 2 is tagged before the scene runs, so it keeps the Hitted tag instead of taking
		// Running. The mission must still fail once the other deer have fled.
		Deer(2).tag = "Hitted";
		Run("wait 1", "send Herd startDeerRunning", "wait 8");
		Assert.Equal("Hitted", Deer(2).tag);
		Assert.True(GameConstants.isGameOver);
		Run("load Level1", "wait 1");
		GameConstants.isGameOver = false;
		// With isGameCompleted set, the same flight must no longer end the game.
		GameConstants.isGameCompleted = true;
		Run("send Herd startDeerRunning", "wait 8");
		Assert.False(GameConstants.isGameOver);

		// An animal still walking when alerted never flees, and the others' flight still fails the mission.
		GameConstants.isGameCompleted = false;
		// The scene is loaded directly, without a wait, so the herd can be cut down to deer 2
		// alone, with its place moved to (0, 0, 50) before it arrives. Deer 2 is therefore still
		// walking when the herd is alerted.
		Application.LoadLevel("Level1");
		DeerMovementScript herd = Find("Herd").GetComponent<DeerMovementScript>();
		herd.moveDeers = new[] { Deer(2) };
		herd.movePos = new[] { Find("movePos2").transform };
		herd.movePos[0].position = new Vector3(0, 0, 50);
		Run("send Herd startDeerRunning", "wait 6");
		Assert.NotEqual("Running", Deer(2).tag);
		Assert.True(GameConstants.isGameOver);

		// An animal hit on the way after the others have fled.
		Run("load Level1", "wait 1");
		GameConstants.isGameOver = false;
		// Moving fleePoint2 out to z = 90 keeps deer 2 fleeing past the 6.5 s mark, when the
		// mission must not yet have failed. Tagging deer 2 Hitted afterwards then lets the failure
		// through within 2 s.
		Find("fleePoint2").transform.position = new Vector3(0, 0, 90);
		Run("send Herd startDeerRunning", "wait 6.5");
		Assert.False(GameConstants.isGameOver);
		Deer(2).tag = "Hitted";
		Run("wait 2");
		Assert.True(GameConstants.isGameOver);
	}

	[Fact]
	public void MissileFliesAtTheTargetAndExplodesOnThePlayer()
	{
		Run("send Missile setTargetObject PlayerCollider", "send Missile setPlayer FPS", "wait 1");
		Assert.True(Find("smoke trail").activeSelf);
		Run("wait 1.5");
		Assert.Null(Find("Missile"));
		Assert.Contains("[sound] One shot audio: NearExplosionA", Printed);
		Assert.Equal(0, Find("Detonator(Clone)").GetComponent<DetonatorForce>().power);
		Assert.NotNull(Find("FPS").GetComponent<iTween>());
	}

	[Fact]
	public void MissileStandsStillWhilePausedOrOver()
	{
		GameConstants.isGamePaused = true;
		Run("send Missile setTargetObject PlayerCollider", "wait 3");
		Assert.Equal(60, Find("Missile").transform.position.z, 3);
		GameConstants.isGamePaused = false;
		GameConstants.isGameOver = true;
		Run("wait 3");
		Assert.Equal(60, Find("Missile").transform.position.z, 3);
	}

	[Fact]
	public void DraggingTheZoomKnobSetsTheFieldOfViewWithinItsBand()
	{
		// A 150-pixel drag up, from 490 to 340, takes the field of view from 30 to 21. Dragging
		// far past either end holds it at 12 or at 30.
		Run("mouse 870 490 down", "mouse 870 340 drag", "mouse 870 340 up");
		Assert.Equal(21, Camera.main.fieldOfView, 3);
		Run("mouse 870 360 down", "mouse 870 0 drag");
		Assert.Equal(12, Camera.main.fieldOfView, 3);
		Run("mouse 870 639 drag", "mouse 870 639 up");
		Assert.Equal(30, Camera.main.fieldOfView, 3);
		Assert.Contains(GUI.drawn, d => d.image.name == "zoom knob" && d.position.y == 130);
	}

	[Fact]
	public void PressOffTheZoomKnobDoesNothing()
	{
		Run("mouse 500 300 down", "mouse 870 340 drag", "mouse 870 340 up");
		Assert.Equal(30, Camera.main.fieldOfView);
	}

	[Fact]
	public void GuiTextureInsetScalesToTheScreen()
	{
		Assert.Equal(new Rect(-568, -320, 1136, 640), Find("Scope Overlay").GetComponent<GUITexture>().pixelInset);
	}

	[Fact]
	public void DemoDrawsAtScreenScaledSizes()
	{
		Assert.Contains(GUI.drawn, d => d.image.name == "background" && d.position.Equals(new Rect(0, 0, 1136, 640)));
		Assert.Contains(GUI.drawn, d => d.image.name == "button" && d.position.Equals(new Rect(80 * 1136f / 960, 0, 120 * 1136f / 960, 60)));
	}

	[Fact]
	public void OilTankGivesWayOnTheThirdHit()
	{
		Run("send OilTank DoDamage");
		Run("send OilTank DoDamage", "send OilTank DoDamage");
		// One line is printed per DoDamage, whether the sends come in one Run or two, and only the
		// third hit prints True. Carriage returns are dropped so the check works with either line
		// ending.
		Assert.EndsWith("False\nFalse\nTrue\n", Printed.Replace("\r", ""));
	}
}
