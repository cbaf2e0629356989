/*
 * Checks the quadratic and cubic Bézier helpers against hand-worked values for four corners of a
 * 4-by-4 square. It also checks the order and colours of the lines CubicBez.GizmoDraw records in
 * the static Gizmos.lines, which is cleared first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CurvesTests
{
	static readonly Vector3 st = new Vector3(0, 0, 0), en = new Vector3(4, 0, 0), c1 = new Vector3(0, 4, 0), c2 = new Vector3(4, 4, 0);

	[Fact]
	public void QuadraticCurvePassesThroughItsWeightedMidpointAndLeavesAlongItsHandle()
	{
		// At t = 0.5 the quadratic weights are 1/4, 1/2 and 1/4: (0,0)/4 + (2,4)/2 + (4,0)/4 =
		// (2,2). The start velocity is 2·((2,4) − (0,0)) = (4,8).
		Assert.Equal(new Vector3(2, 2, 0), QuadBez.Interp(st, en, new Vector3(2, 4, 0), 0.5f));
		Assert.Equal(new Vector3(4, 8, 0), QuadBez.Velocity(st, en, new Vector3(2, 4, 0), 0));
	}

	[Fact]
	public void CubicCurveKeepsItsEndsAndEndTangents()
	{
		Assert.Equal(st, CubicBez.Interp(st, en, c1, c2, 0));
		Assert.Equal(en, CubicBez.Interp(st, en, c1, c2, 1));
		// These are 3·(c1 − st) = (0,12,0) at the start and 3·(en − c2) = (0,−12,0) at the end.
		Assert.Equal(new Vector3(0, 12, 0), CubicBez.Velocity(st, en, c1, c2, 0));
		Assert.Equal(new Vector3(0, -12, 0), CubicBez.Velocity(st, en, c1, c2, 1));
	}

	[Fact]
	public void GizmoDrawDrawsHandlesCurveAndVelocity()
	{
		Gizmos.lines.Clear();
		CubicBez.GizmoDraw(st, en, c1, c2, 0.5f);
		Assert.Equal(new[] { st, c2 }, Gizmos.lines.Take(2).Select(l => l.from));
		Assert.All(Gizmos.lines.Take(2), l => Assert.Equal(Color.red, l.color));
		Assert.Equal(20, Gizmos.lines.Count(l => l.color.Equals(Color.white)));
		Assert.Equal(en, Gizmos.lines[21].from);
		var velocity = Gizmos.lines.Last();
		Assert.Equal(Color.blue, velocity.color);
		Assert.Equal(CubicBez.Velocity(st, en, c1, c2, 0.5f), velocity.to - velocity.from);
	}
}
