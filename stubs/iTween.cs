// Stand-in for the iTween tween plugin: each tween is a component on the tweened object that moves,
// scales or rotates it over scaled time, then sends "oncomplete" to "oncompletetarget".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutExpo, linear, easeOutElastic }
	enum Kind { Move, Scale, Rotate, Punch, Shake }

	static readonly System.Random random = new System.Random();
	Kind kind;
	bool local;
	Vector3 from, to;
	float time, elapsed;
	EaseType ease;
	string oncomplete;
	GameObject oncompletetarget;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	static float Get(Hashtable args, string key, float current) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current; }
	static Vector3 Axes(Hashtable args, Vector3 current) { return new Vector3(Get(args, "x", current.x), Get(args, "y", current.y), Get(args, "z", current.z)); }

	/// <summary>A new tween replaces the object's running tween of the same kind, as in iTween.</summary>
	static void Launch(GameObject target, Kind kind, Hashtable args, Vector3 from, Vector3 to, bool local)
	{
		foreach (iTween old in target.GetComponents<iTween>()) if (old.kind == kind) Destroy(old);
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.from = from;
		t.to = to;
		t.local = local;
		// Only time, easetype, oncomplete, oncompletetarget and the axis or position keys are
		// read. Other iTween keys such as delay, looptype or islocal are ignored here, whereas
		// iTween honours them.
		t.time = Get(args, "time", 1);
		// iTween also accepts an easetype given as a string name, but this cast to EaseType throws
		// on a string.
		t.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutExpo;
		t.oncomplete = args["oncomplete"] as string;
		t.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3 start = target.transform.position;
		Launch(target, Kind.Move, args, start, args.ContainsKey("position") ? (Vector3)args["position"] : Axes(args, start), false);
	}

	public static void MoveBy(GameObject target, Hashtable args)
	{
		Vector3 start = target.transform.localPosition;
		Launch(target, Kind.Move, args, start, start + Axes(args, Vector3.zero), true);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Vector3 start = target.transform.localScale;
		Launch(target, Kind.Scale, args, start, Axes(args, start), true);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Vector3 start = target.transform.localEulerAngles;
		Launch(target, Kind.Rotate, args, start, Axes(args, start), true);
	}

	public static void PunchScale(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Punch, args, target.transform.localScale, Axes(args, Vector3.zero), true);
	}

	public static void ShakePosition(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Shake, args, target.transform.localPosition, Axes(args, Vector3.zero), true);
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>()) Destroy(t);
	}

	float Eased(float p)
	{
		if (ease == EaseType.linear || p >= 1) return p;
		if (ease == EaseType.easeOutExpo) return 1 - (float)Math.Pow(2, -10 * p);
		return (float)(Math.Pow(2, -10 * p) * Math.Sin((p * 10 - 0.75) * 2 * Math.PI / 3) + 1);
	}

	static float Angle(float a, float b, float e) { return a + Mathf.DeltaAngle(a, b) * e; }

	void Update()
	{
		elapsed += Time.deltaTime;
		float p = time <= 0 ? 1 : Mathf.Clamp(elapsed / time, 0, 1), e = Eased(p);
		Vector3 v = from + (to - from) * e;
		if (kind == Kind.Move && local) transform.localPosition = v;
		else if (kind == Kind.Move) transform.position = v;
		else if (kind == Kind.Scale) transform.localScale = v;
		else if (kind == Kind.Rotate) transform.localEulerAngles = new Vector3(Angle(from.x, to.x, e), Angle(from.y, to.y, e), Angle(from.z, to.z, e));
		else if (kind == Kind.Punch) transform.localScale = from + to * (float)(Math.Sin(p * Math.PI * 6) * (1 - p));
		else transform.localPosition = from + Vector3.Scale(to, new Vector3(Shake(), Shake(), Shake())) * (1 - p);
		if (p < 1) return;
		Destroy(this);
		if (oncomplete != null) oncompletetarget.SendMessage(oncomplete, SendMessageOptions.DontRequireReceiver);
	}

	static float Shake() { return (float)random.NextDouble() * 2 - 1; }
}
