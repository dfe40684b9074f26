// Stand-in for the iTween tweening library: a small working replacement, written from the scripts'
// calls. Each tween is a component that the frame loop runs: after "delay" it moves its value
// toward the target over "time" seconds, eased as "easetype" says, sends "oncomplete" at the end
// and removes itself. Keys match whatever their case.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	Hashtable args;
	float elapsed;
	bool begun;
	Vector3 from, to;
	Color fromColor, toColor;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "ValueTo", args); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "MoveTo", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "ScaleTo", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "RotateTo", args); }
	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, "ColorTo", args); }
	public static void AudioTo(GameObject target, Hashtable args) { Launch(target, "AudioTo", args); }

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		// A new tween takes over from one of the same kind on the object; values run side by side.
		if (kind != "ValueTo")
			Stop(target, kind);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = new Hashtable();
		foreach (DictionaryEntry entry in args)
			tween.args[((string)entry.Key).ToLowerInvariant()] = entry.Value;
	}

	public static void Stop(GameObject target)
	{
		Stop(target, null);
	}

	public static void Stop(GameObject target, string type)
	{
		foreach (iTween tween in target.GetComponents(typeof(iTween)))
		{
			if (type == null || string.Equals(tween.kind, type, StringComparison.OrdinalIgnoreCase))
			{
				tween.enabled = false;
				Destroy(tween);
			}
		}
	}

	// The point at a fraction 0..1 along a Catmull-Rom curve through the points, the end points
	// repeated.
	public static Vector3 PointOnPath(Vector3[] path, float percent)
	{
		Vector3[] points = new Vector3[path.Length + 2];
		Array.Copy(path, 0, points, 1, path.Length);
		points[0] = path[0];
		points[points.Length - 1] = path[path.Length - 1];
		int sections = points.Length - 3;
		float along = Mathf.Clamp01(percent) * sections;
		int current = Math.Min((int)along, sections - 1);
		float u = along - current;
		Vector3 a = points[current], b = points[current + 1], c = points[current + 2], d = points[current + 3];
		return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (-a + c) * u + 2f * b);
	}

	float Number(string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	// The target: a whole vector under its own key, or single axes under "x", "y" and "z".
	Vector3 Target(string key, Vector3 start)
	{
		object whole = args[key];
		Vector3 target = whole is Transform ? ((Transform)whole).eulerAngles : whole is Vector3 ? (Vector3)whole : start;
		return new Vector3(Number("x", target.x), Number("y", target.y), Number("z", target.z));
	}

	/// <summary>
	/// Only linear, easeOutBack and easeInOutQuart are shaped as named; any other name, or no
	/// easetype, gets a quadratic ease-out, whereas iTween's own default is easeOutExpo and it
	/// offers many more curves.
	/// </summary>
	float Ease(float t)
	{
		string easetype = args.ContainsKey("easetype") ? (string)args["easetype"] : "";
		if (easetype == "linear")
			return t;
		if (easetype == "easeOutBack")
		{
			t -= 1;
			return t * t * (2.70158f * t + 1.70158f) + 1;
		}
		if (easetype == "easeInOutQuart")
			return t < 0.5f ? 8 * t * t * t * t : 1 - 8 * (t - 1) * (t - 1) * (t - 1) * (t - 1);
		return 1 - (1 - t) * (1 - t);
	}

	void Begin()
	{
		bool local = args.ContainsKey("islocal") && (bool)args["islocal"];
		if (kind == "ValueTo")
		{
			// Only numbers are tweened here, while iTween's ValueTo also takes vectors, colours
			// and rects for "from" and "to".
			from = new Vector3(Number("from", 0), 0, 0);
			to = new Vector3(Number("to", 0), 0, 0);
		}
		else if (kind == "MoveTo")
		{
			from = local ? transform.localPosition : transform.position;
			to = Target("position", from);
		}
		else if (kind == "ScaleTo")
		{
			from = transform.localScale;
			to = Target("scale", from);
		}
		else if (kind == "RotateTo")
		{
			from = local ? transform.localEulerAngles : transform.eulerAngles;
			to = Target("rotation", from);
			// Each angle turns the short way round.
			to = new Vector3(from.x + Mathf.DeltaAngle(from.x, to.x), from.y + Mathf.DeltaAngle(from.y, to.y), from.z + Mathf.DeltaAngle(from.z, to.z));
		}
		else if (kind == "ColorTo")
		{
			fromColor = GetComponent<Renderer>().material.color;
			toColor = (Color)args["color"];
		}
		else if (kind == "AudioTo")
		{
			from = new Vector3(GetComponent<AudioSource>().volume, 0, 0);
			to = new Vector3(Number("volume", from.x), 0, 0);
		}
	}

	void Apply(float t)
	{
		bool local = args.ContainsKey("islocal") && (bool)args["islocal"];
		Vector3 value = from + (to - from) * t;
		if (kind == "ValueTo" && args.ContainsKey("onupdate"))
			gameObject.SendMessage((string)args["onupdate"], value.x);
		else if (kind == "MoveTo" && local)
			transform.localPosition = value;
		else if (kind == "MoveTo")
			transform.position = value;
		else if (kind == "ScaleTo")
			transform.localScale = value;
		else if (kind == "RotateTo" && local)
			transform.localEulerAngles = value;
		else if (kind == "RotateTo")
			transform.eulerAngles = value;
		else if (kind == "ColorTo")
			GetComponent<Renderer>().material.color = new Color(fromColor.r + (toColor.r - fromColor.r) * t, fromColor.g + (toColor.g - fromColor.g) * t, fromColor.b + (toColor.b - fromColor.b) * t, fromColor.a + (toColor.a - fromColor.a) * t);
		else if (kind == "AudioTo")
			GetComponent<AudioSource>().volume = value.x;
	}

	public void Update()
	{
		elapsed += Time.deltaTime;
		float running = elapsed - Number("delay", 0);
		if (running < 0)
			return;
		if (!begun)
		{
			Begin();
			begun = true;
		}
		// A "speed" key is ignored, unlike iTween, which uses it in place of "time".
		float time = Number("time", 1);
		float t = time > 0 ? Mathf.Clamp01(running / time) : 1;
		Apply(Ease(t));
		if (t < 1)
			return;
		enabled = false;
		Destroy(this);
		if (args.ContainsKey("oncomplete"))
		{
			GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			target.SendMessage((string)args["oncomplete"]);
		}
	}
}
