/*
 * Drives the Menu scene with scripted mouse steps: pressing StoreButton, dragging off and
 * releasing elsewhere must leave MainMenu in place, a press and release on the button must lead to
 * WeaponSelection being found, and the button's layout must stretch by 1136/960.
 */
using UnityEngine;
using Xunit;

public class ControlsTests : SceneTest
{
	public ControlsTests() : base("Menu") { }

	[Fact]
	public void ButtonReleasedOffItselfRaisesNoClick()
	{
		Run("wait 0.1");
		Vector3 p = Find("HUDCamera").GetComponent<Camera>().WorldToScreenPoint(Find("StoreButton").transform.position);
		Run($"mouse {p.x} {p.y} down", "mouse 10 10 drag", "mouse 10 10 up");
		Assert.NotNull(Find("MainMenu"));
		Run($"mouse {p.x} {p.y} down", $"mouse {p.x} {p.y} up");
		Assert.NotNull(Find("WeaponSelection"));
	}

	[Fact]
	public void ButtonsStretchToTheScreenAspect()
	{
		Run("wait 0.1");
		// -4 × 1136/960 ≈ -4.733 and 1136/960 ≈ 1.183, each compared to three decimal places.
		Assert.Equal(-4 * 1136f / 960, Find("StoreButton").transform.localPosition.x, 3);
		Assert.Equal(1136f / 960, Find("StoreButton").transform.localScale.x, 3);
	}
}
