// Stand-in for the iTween tweening plug-in: each call adds a tween that, after "delay", moves one
// property of the object to its target over "time" seconds (default 1) in the engine loop.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
	enum Kind { Move, Scale, Rotate, Fade }

	Kind kind;
	Hashtable args;
	Vector3 from, to;
	float delay, duration = 1f, elapsed;
	bool begun;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Add(target, Kind.Move, args, false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Add(target, Kind.Move, args, true); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Add(target, Kind.Scale, args, true); }
	public static void RotateTo(GameObject target, Hashtable args) { Add(target, Kind.Rotate, args, false); }
	public static void FadeTo(GameObject target, Hashtable args) { Add(target, Kind.Fade, args, false); }
	public static void FadeFrom(GameObject target, Hashtable args) { Add(target, Kind.Fade, args, true); }

	public static void Stop(GameObject target)
	{
		foreach (Component c in target.components.ToArray())
			if (c is iTween) Destroy(c);
	}

	// The From forms jump to the given value now and return to the current one.
	static void Add(GameObject target, Kind kind, Hashtable args, bool isFrom)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		// Only time and delay are read from the hash; keys that iTween acts on, such as easetype,
		// oncomplete or islocal, are ignored here.
		if (args.ContainsKey("time")) tween.duration = Convert.ToSingle(args["time"]);
		if (args.ContainsKey("delay")) tween.delay = Convert.ToSingle(args["delay"]);
		if (!isFrom) return;
		tween.begun = true;
		tween.to = tween.Get();
		tween.from = tween.Target(tween.to);
		tween.Set(tween.from);
	}

	Vector3 Target(Vector3 current)
	{
		string whole = kind == Kind.Move ? "position" : kind == Kind.Scale ? "scale" : kind == Kind.Rotate ? "rotation" : null;
		if (whole != null && args.ContainsKey(whole)) return (Vector3)args[whole];
		if (kind == Kind.Fade)
		{
			object a = args.ContainsKey("alpha") ? args["alpha"] : args["a"];
			return new Vector3(a == null ? current.x : Convert.ToSingle(a), 0, 0);
		}
		if (args.ContainsKey("x")) current.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) current.y = Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z")) current.z = Convert.ToSingle(args["z"]);
		return current;
	}

	Vector3 Get()
	{
		if (kind == Kind.Move) return transform.position;
		if (kind == Kind.Scale) return transform.localScale;
		if (kind == Kind.Rotate) return transform.eulerAngles;
		GUITexture g = GetComponent<GUITexture>();
		Text t = GetComponent<Text>();
		Image i = GetComponent<Image>();
		return new Vector3(g ? g.color.a : t ? t.color.a : i ? i.color.a : 1f, 0, 0);
	}

	void Set(Vector3 v)
	{
		if (kind == Kind.Move) transform.position = v;
		else if (kind == Kind.Scale) transform.localScale = v;
		else if (kind == Kind.Rotate) transform.eulerAngles = v;
		else
		{
			GUITexture g = GetComponent<GUITexture>();
			Text t = GetComponent<Text>();
			Image i = GetComponent<Image>();
			if (g) g.color = new Color(g.color.r, g.color.g, g.color.b, v.x);
			if (t) t.color = new Color(t.color.r, t.color.g, t.color.b, v.x);
			if (i) i.color = new Color(i.color.r, i.color.g, i.color.b, v.x);
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun)
		{
			begun = true;
			from = Get();
			to = Target(from);
		}
		float t = duration <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / duration);
		// Moves by a plain linear blend, whereas iTween applies an easing curve, ease-out expo
		// unless another easetype is given.
		Set(Vector3.Lerp(from, to, t));
		if (t >= 1) Destroy(this);
	}
}
