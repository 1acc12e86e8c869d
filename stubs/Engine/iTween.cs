// Stand-in for the iTween script library: a small working replacement written from the game's
// calls. A tween is a component on its target that moves or scales it over the simulated frames,
// eases, loops, pauses, and on its end sends oncomplete to oncompletetarget.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutBack, easeOutBounce }
	public enum LoopType { none, loop, pingPong }

	string kind;
	bool local;
	Vector3 from, to;
	float duration, elapsed;
	EaseType ease;
	LoopType loop;
	string oncomplete;
	GameObject oncompletetarget;
	object oncompleteparams;

	/// <summary>Keys are matched in either case.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		bool local = args["islocal"] is bool b && b;
		Vector3 start = local ? target.transform.localPosition : target.transform.position;
		Launch(target, args, "move", start, args["position"] is Vector3 p ? p : Target(start, args));
	}
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Vector3 start = target.transform.localScale;
		Launch(target, args, "scale", start, Target(start, args));
	}
	/// <summary>The scale swings out by the amount given and settles back where it was.</summary>
	public static void PunchScale(GameObject target, Hashtable args)
	{
		Launch(target, args, "punch", target.transform.localScale, Target(Vector3.zero, args));
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) Engine.RemoveNow(tween);
	}
	public static void Pause(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) tween.enabled = false;
	}
	public static void Resume(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) tween.enabled = true;
	}

	static Vector3 Target(Vector3 start, Hashtable args)
	{
		return new Vector3(Number(args, "x", start.x), Number(args, "y", start.y), Number(args, "z", start.z));
	}
	static float Number(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	/// <summary>A new tween of the same kind on the same object replaces the running one.</summary>
	static void Launch(GameObject target, Hashtable args, string kind, Vector3 from, Vector3 to)
	{
		foreach (iTween old in target.GetComponents<iTween>())
			if (old.kind == kind) Engine.RemoveNow(old);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.local = args["islocal"] is bool b && b;
		tween.from = from;
		tween.to = to;
		// Only speed and time set the length here. A delay key, which iTween honours, is not read,
		// so every tween starts at once.
		tween.duration = args.ContainsKey("speed") && !args.ContainsKey("time")
			? (to - from).magnitude / Convert.ToSingle(args["speed"]) : Number(args, "time", 1);
		// An easetype given as a string name, which iTween also accepts, falls back to linear
		// here. With no easetype at all this stub is linear, whereas iTween's default is
		// easeOutExpo.
		tween.ease = args["easetype"] is EaseType e ? e : EaseType.linear;
		tween.loop = args["looptype"] is LoopType l ? l : LoopType.none;
		tween.oncomplete = args["oncomplete"] as string;
		tween.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
		tween.oncompleteparams = args["oncompleteparams"];
	}

	void Update()
	{
		elapsed += Engine.DeltaTime;
		float t = elapsed >= duration - 1e-4f ? 1 : elapsed / duration;
		Apply(t);
		if (t < 1) return;
		if (loop == LoopType.loop) { elapsed = 0; return; }
		if (loop == LoopType.pingPong) { elapsed = 0; Vector3 swap = from; from = to; to = swap; return; }
		Engine.RemoveNow(this);
		if (oncomplete != null)
			oncompletetarget.SendMessage(oncomplete, oncompleteparams);
	}

	void Apply(float t)
	{
		if (kind == "punch")
		{
			transform.localScale = from + to * ((float)Math.Sin(t * Math.PI * 3) * (1 - t));
			return;
		}
		Vector3 value = Vector3.Lerp(from, to, Ease(t));
		if (kind == "scale") transform.localScale = value;
		else if (local) transform.localPosition = value;
		else transform.position = value;
	}

	float Ease(float t)
	{
		switch (ease)
		{
			case EaseType.easeInOutBack:
				const float s = 1.70158f * 1.525f;
				return t < 0.5f
					? 2 * t * 2 * t * ((s + 1) * 2 * t - s) / 2
					: ((2 * t - 2) * (2 * t - 2) * ((s + 1) * (2 * t - 2) + s) + 2) / 2;
			case EaseType.easeOutBounce:
				if (t < 1 / 2.75f) return 7.5625f * t * t;
				if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
				if (t < 2.5 / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
				t -= 2.625f / 2.75f;
				return 7.5625f * t * t + 0.984375f;
			default:
				return t;
		}
	}
}
