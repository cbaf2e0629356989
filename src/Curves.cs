/*
 * Evaluates quadratic and cubic Bezier curves at a parameter t and gives their derivative with
 * respect to t. It also draws each curve as editor gizmos: the control legs in red, a 20-segment
 * white polyline built from Interp, and a blue line from the point at t along its Velocity vector.
 */
using UnityEngine;

public static class QuadBez {

	public static Vector3 Interp(Vector3 st, Vector3 en, Vector3 ctrl, float t){
		// Bernstein weights. At t = 0.5 they are 0.25, 0.5 and 0.25, so the point is a quarter of
		// each endpoint plus half of the control point.
		float rt = 1- t;
		return rt*rt*st + 2*rt*t*ctrl + t*t*en;
	}
	
	public static Vector3 Velocity(Vector3 st, Vector3 en, Vector3 ctrl, float t){
		// This is the derivative of Interp, expanded in powers of t. At t = 0 it is 2*(ctrl - st),
		// and at t = 1 it is 2*(en - ctrl).
		return (2*st - 4*ctrl + 2*en)*t + 2*ctrl - 2*st;
	}

	public static void GizmoDraw(Vector3 st, Vector3 en, Vector3 ctrl, float t){
		Gizmos.color = Color.red;
		Gizmos.DrawLine(st, ctrl);
		Gizmos.DrawLine(ctrl, en);

		Gizmos.color = Color.white;
		Vector3 old = st;
		for (int i=1; i<=20; ++i){
			float time = i/20.0f;
			Vector3 waypt = Interp(st, en, ctrl, time);
			Gizmos.DrawLine(waypt, old);
			old = waypt;
		}

		Gizmos.color = Color.blue;
		Vector3 track = Interp(st, en, ctrl, t);
		Gizmos.DrawLine(track, track+Velocity(st,en,ctrl,t));
	}
}

public static class CubicBez {
	
	public static Vector3 Interp(Vector3 st, Vector3 en, Vector3 ctrl1, Vector3 ctrl2, float t){
		float rt = 1- t;
		return rt*rt*rt*st + 3*rt*rt*t*ctrl1 + 3*rt*t*t*ctrl2 + t*t*t*en;
	}
	
	public static Vector3 Velocity(Vector3 st, Vector3 en, Vector3 ctrl1, Vector3 ctrl2, float t){
		// The cubic derivative, expanded the same way. At t = 0 it reduces to 3*(ctrl1 - st), and
		// at t = 1 it reduces to 3*(en - ctrl2).
		return (-3*st + 9*ctrl1 -9*ctrl2 + 3*en)*t*t + (6*st -12*ctrl1 + 6*ctrl2)*t -3*st + 3*ctrl1;
	}

	public static void GizmoDraw(Vector3 st, Vector3 en, Vector3 ctrl1, Vector3 ctrl2, float t){
		Gizmos.color = Color.red;
		Gizmos.DrawLine(st, ctrl1);
		Gizmos.DrawLine(ctrl2, en);
		
		Gizmos.color = Color.white;
		Vector3 old = st;
		for (int i=1; i<=20; ++i){
			float time = i/20.0f;
			Vector3 waypt = Interp(st, en, ctrl1, ctrl2, time);
			Gizmos.DrawLine(waypt, old);
			old = waypt;
		}
		
		Gizmos.color = Color.blue;
		Vector3 track = Interp(st, en, ctrl1, ctrl2, t);
		Gizmos.DrawLine(track, track+Velocity(st,en,ctrl1,ctrl2,t));
	}
}
