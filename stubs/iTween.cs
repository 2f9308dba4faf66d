// Stand-in for the iTween animation asset: a small replacement with the calls the scripts make
// (Hash, MoveTo, RotateTo, linear easing, ping-pong looping).
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A tween on one object: moves (or turns) it to the given x/y/z over "time" seconds, linearly,
/// in local space when "islocal", back and forth with "looptype" pingPong. A new tween of the
/// same kind on an object replaces the old one.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { linear }
	public enum LoopType { none, pingPong }

	bool rotate, local, pingPong;
	Vector3 from, to;
	float duration, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, false, args);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, true, args);
	}

	static void Launch(GameObject target, bool rotate, Hashtable args)
	{
		target.components.RemoveAll(component => component is iTween old && old.rotate == rotate);
		iTween tween = target.AddComponent<iTween>();
		tween.rotate = rotate;
		tween.local = args["islocal"] is true;
		tween.pingPong = args["looptype"] is LoopType.pingPong;
		tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.from = tween.to = tween.Value;
		if (args.ContainsKey("x"))
			tween.to.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y"))
			tween.to.y = Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z"))
			tween.to.z = Convert.ToSingle(args["z"]);
	}

	Vector3 Value
	{
		get => rotate ? transform.eulerAngles : local ? transform.localPosition : transform.position;
		set
		{
			if (rotate)
				transform.eulerAngles = value;
			else if (local)
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = duration > 0f ? elapsed / duration : 1f;
		if (pingPong)
		{
			t %= 2f;
			if (t > 1f)
				t = 2f - t;
		}
		else if (t >= 1f)
		{
			t = 1f;
			gameObject.components.Remove(this);
		}
		Value = from + (to - from) * t;
	}
}
