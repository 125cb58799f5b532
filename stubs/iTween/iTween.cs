// Stand-in for iTween (MoveTo, ScaleTo, RotateTo, ColorTo with a Hash of arguments): not iTween.
// A tween is a component on the tweened object that advances with the frames from the value at its
// first frame to the target ("time" seconds, "easetype", "islocal") and, when done, calls
// "onComplete" by name on "onCompleteTarget" (or the tweened object). A new tween of the same kind
// on an object replaces the running one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutExpo, linear, easeInBack, easeOutBack, easeOutElastic }

	string kind;
	Hashtable args;
	float duration, elapsed;
	bool local, begun;
	EaseType ease;
	Vector3 from, to;
	Color fromColor, toColor;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[((string)args[i]).ToLowerInvariant()] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, "color", args); }

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (var c in target.components.ToArray())
			if (c is iTween running && running.kind == kind) EngineLoop.DestroyNow(running);
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.local = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutExpo;
	}

	void Begin()
	{
		begun = true;
		Transform t = transform;
		switch (kind)
		{
			case "move": from = local ? t.localPosition : t.position; to = Target("position"); break;
			case "scale": from = t.localScale; to = Target("scale"); break;
			case "rotate": from = local ? t.localEulerAngles : t.eulerAngles; to = Target("rotation"); break;
			case "color":
				var w = GetComponent(typeof(UIWidget)) as UIWidget;
				fromColor = w != null ? w.color : Color.white;
				toColor = (Color)args["color"];
				break;
		}
	}

	Vector3 Target(string key)
	{
		object v = args[key];
		if (v is Transform tr) return kind == "scale" ? tr.localScale : local ? tr.localPosition : tr.position;
		return (Vector3)v;
	}

	void Update()
	{
		if (!begun) Begin();
		elapsed += Time.deltaTime;
		float p = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
		Apply(p >= 1 ? 1 : Ease(ease, p));
		if (p < 1) return;
		EngineLoop.DestroyNow(this);
		if (!args.ContainsKey("oncomplete")) return;
		object target = args.ContainsKey("oncompletetarget") ? args["oncompletetarget"] : gameObject;
		GameObject go = target as GameObject ?? (target as Component)?.gameObject;
		if (go != null) go.SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
	}

	void Apply(float e)
	{
		Transform t = transform;
		Vector3 v = from + (to - from) * e;
		switch (kind)
		{
			case "move": if (local) t.localPosition = v; else t.position = v; break;
			case "scale": t.localScale = v; break;
			case "rotate": if (local) t.localEulerAngles = v; else t.eulerAngles = v; break;
			case "color": SetColor(t, Color.Lerp(fromColor, toColor, e)); break;
		}
	}

	// The colour of the widgets on the object and its children.
	static void SetColor(Transform t, Color c)
	{
		var w = t.GetComponent(typeof(UIWidget)) as UIWidget;
		if (w != null) w.color = c;
		foreach (Transform child in t) SetColor(child, c);
	}

	static float Ease(EaseType type, float t)
	{
		const float s = 1.70158f;
		switch (type)
		{
			case EaseType.linear: return t;
			case EaseType.easeInBack: return t * t * ((s + 1) * t - s);
			case EaseType.easeOutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
			case EaseType.easeOutElastic:
				const float period = 0.3f;
				return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - period / 4) * (2 * Math.PI) / period) + 1);
			default: return (float)(1 - Math.Pow(2, -10 * t));
		}
	}
}
