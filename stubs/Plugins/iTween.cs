// Stand-in for the iTween plugin: MoveTo/MoveBy/ScaleTo/RotateTo/RotateBy/FadeTo run over time as an iTween component on the target, then send "oncomplete".
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// This stub knows only these ten ease types, whereas iTween also has others such as spring and
	/// easeOutBounce; a string naming one of those leaves the default easeOutExpo here.
	/// </summary>
	public enum EaseType
	{
		linear,
		easeInCubic,
		easeOutQuart,
		easeOutQuint,
		easeOutSine,
		easeOutExpo,
		easeInOutExpo,
		easeInOutCirc,
		easeInBack,
		easeOutBack
	}

	enum Kind { Move, MoveBy, Scale, Rotate, RotateBy, Fade }

	Kind kind;
	Hashtable args;
	EaseType ease;
	float delay, time, elapsed, lastEase;
	bool running, done;
	Vector3 from, to;
	Vector3[] path;
	List<Component> faded = new List<Component> ();
	List<float> fromAlpha = new List<float> ();

	/// <summary>
	/// With an odd number of arguments, the last one is silently dropped here, whereas iTween logs
	/// an error and returns null.
	/// </summary>
	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, args, Kind.Move);
	}

	public static void MoveBy (GameObject target, Hashtable args)
	{
		Launch (target, args, Kind.MoveBy);
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Launch (target, args, Kind.Scale);
	}

	public static void RotateTo (GameObject target, Hashtable args)
	{
		Launch (target, args, Kind.Rotate);
	}

	public static void RotateBy (GameObject target, Hashtable args)
	{
		Launch (target, args, Kind.RotateBy);
	}

	public static void FadeTo (GameObject target, Hashtable args)
	{
		Launch (target, args, Kind.Fade);
	}

	static void Launch (GameObject target, Hashtable args, Kind kind)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		// Keys are matched in any letter case.
		tween.args = new Hashtable (args, StringComparer.OrdinalIgnoreCase);
		tween.delay = tween.Number ("delay", 0f);
		// Only "time" sets the duration here; iTween also accepts "speed", which this stub
		// ignores.
		tween.time = tween.Number ("time", 1f);
		tween.ease = EaseType.easeOutExpo;
		object ease = tween.args ["easetype"];
		if (ease is EaseType)
			tween.ease = (EaseType)ease;
		else if (ease is string)
			Enum.TryParse ((string)ease, true, out tween.ease);
	}

	float Number (string key, float otherwise)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	// The vector under key (or its Transform's value), then x, y, z override single axes.
	Vector3 Target (Vector3 start, string key, Func<Transform, Vector3> ofTransform)
	{
		Vector3 v = start;
		if (args [key] is Vector3)
			v = (Vector3)args [key];
		else if (args [key] is Transform)
			v = ofTransform ((Transform)args [key]);
		v.x = Number ("x", v.x);
		v.y = Number ("y", v.y);
		v.z = Number ("z", v.z);
		return v;
	}

	void Update ()
	{
		if (done)
			return;
		elapsed += Time.deltaTime;
		if (!running)
		{
			if (elapsed < delay)
				return;
			elapsed -= delay;
			Begin ();
		}
		float t = time > 0f ? Mathf.Clamp01 (elapsed / time) : 1f;
		Apply (t >= 1f ? 1f : Ease (t));
		if (t >= 1f)
			Finish ();
	}

	void Begin ()
	{
		running = true;
		// A newer tween of the same kind on the object replaces a running one.
		foreach (iTween other in GetComponents<iTween> ())
		{
			if (other != this && other.running && other.kind == kind)
			{
				other.done = true;
				Destroy (other);
			}
		}
		switch (kind)
		{
		case Kind.Move:
			from = transform.position;
			to = Target (from, "position", tr => tr.position);
			// Only a Vector3[] path is read; a Transform[] path, which iTween also takes, is
			// ignored here and gives a straight move to the target.
			Vector3[] nodes = args ["path"] as Vector3[];
			if (nodes != null && nodes.Length > 0)
			{
				path = new Vector3[nodes.Length + 1];
				path [0] = from;
				nodes.CopyTo (path, 1);
			}
			break;
		case Kind.MoveBy:
			to = Target (Vector3.zero, "amount", null);
			break;
		case Kind.Scale:
			from = transform.localScale;
			to = Target (from, "scale", tr => tr.localScale);
			break;
		case Kind.Rotate:
			from = transform.eulerAngles;
			to = Target (from, "rotation", tr => tr.eulerAngles);
			break;
		case Kind.RotateBy:
			to = Target (Vector3.zero, "amount", null) * 360f;
			break;
		case Kind.Fade:
			to.x = Number ("alpha", Number ("a", 0f));
			foreach (Component c in GetComponentsInChildren<Component> ())
			{
				if (c is GUITexture || c is GUIText || (c is Renderer && ((Renderer)c).material != null))
				{
					faded.Add (c);
					fromAlpha.Add (GetAlpha (c));
				}
			}
			break;
		}
	}

	void Apply (float e)
	{
		switch (kind)
		{
		case Kind.Move:
			Vector3 position = path != null ? PathPoint (e) : from + (to - from) * e;
			if (path != null && Convert.ToBoolean (args ["orienttopath"] ?? false) && position != transform.position)
				transform.LookAt (position);
			transform.position = position;
			break;
		case Kind.MoveBy:
			transform.Translate (to * (e - lastEase), Space.Self);
			break;
		case Kind.Scale:
			transform.localScale = from + (to - from) * e;
			break;
		case Kind.Rotate:
			transform.eulerAngles = new Vector3 (from.x + Mathf.DeltaAngle (from.x, to.x) * e, from.y + Mathf.DeltaAngle (from.y, to.y) * e, from.z + Mathf.DeltaAngle (from.z, to.z) * e);
			break;
		case Kind.RotateBy:
			transform.Rotate (to * (e - lastEase), Space.Self);
			break;
		case Kind.Fade:
			for (int i = 0; i < faded.Count; i++)
			{
				if (faded [i])
					SetAlpha (faded [i], fromAlpha [i] + (to.x - fromAlpha [i]) * e);
			}
			break;
		}
		lastEase = e;
	}

	void Finish ()
	{
		done = true;
		Destroy (this);
		// Only oncomplete is sent; iTween's onstart and onupdate callbacks are ignored by this
		// stub.
		string method = args ["oncomplete"] as string;
		if (string.IsNullOrEmpty (method))
			return;
		GameObject receiver = args ["oncompletetarget"] != null ? args ["oncompletetarget"] as GameObject : gameObject;
		if (!receiver)
			return;
		object parameter = args ["oncompleteparams"];
		if (parameter != null)
			receiver.SendMessage (method, parameter, SendMessageOptions.DontRequireReceiver);
		else
			receiver.SendMessage (method, SendMessageOptions.DontRequireReceiver);
	}

	// The point at fraction e of the path's length, along straight segments.
	Vector3 PathPoint (float e)
	{
		float length = 0f;
		for (int i = 0; i + 1 < path.Length; i++)
			length += Vector3.Distance (path [i], path [i + 1]);
		float d = length * e;
		for (int i = 0; i + 1 < path.Length; i++)
		{
			float segment = Vector3.Distance (path [i], path [i + 1]);
			if (d <= segment && segment > 0f)
				return path [i] + (path [i + 1] - path [i]) * (d / segment);
			d -= segment;
		}
		return path [path.Length - 1];
	}

	static float GetAlpha (Component c)
	{
		if (c is GUITexture)
			return ((GUITexture)c).color.a;
		if (c is GUIText)
			return ((GUIText)c).color.a;
		return ((Renderer)c).material.color.a;
	}

	static void SetAlpha (Component c, float a)
	{
		if (c is GUITexture)
		{
			GUITexture texture = (GUITexture)c;
			Color color = texture.color;
			color.a = a;
			texture.color = color;
		}
		else if (c is GUIText)
		{
			GUIText text = (GUIText)c;
			Color color = text.color;
			color.a = a;
			text.color = color;
		}
		else
		{
			Material material = ((Renderer)c).material;
			Color color = material.color;
			color.a = a;
			material.color = color;
		}
	}

	float Ease (float t)
	{
		const float c1 = 1.70158f, c3 = c1 + 1f;
		switch (ease)
		{
		case EaseType.easeInCubic:
			return t * t * t;
		case EaseType.easeOutQuart:
			return 1f - Mathf.Pow (1f - t, 4f);
		case EaseType.easeOutQuint:
			return 1f - Mathf.Pow (1f - t, 5f);
		case EaseType.easeOutSine:
			return Mathf.Sin (t * Mathf.PI / 2f);
		case EaseType.easeOutExpo:
			return 1f - Mathf.Pow (2f, -10f * t);
		case EaseType.easeInOutExpo:
			return t < 0.5f ? Mathf.Pow (2f, 20f * t - 10f) / 2f : (2f - Mathf.Pow (2f, -20f * t + 10f)) / 2f;
		case EaseType.easeInOutCirc:
			return t < 0.5f ? (1f - Mathf.Sqrt (1f - 4f * t * t)) / 2f : (Mathf.Sqrt (1f - Mathf.Pow (-2f * t + 2f, 2f)) + 1f) / 2f;
		case EaseType.easeInBack:
			return c3 * t * t * t - c1 * t * t;
		case EaseType.easeOutBack:
			return 1f + c3 * Mathf.Pow (t - 1f, 3f) + c1 * Mathf.Pow (t - 1f, 2f);
		default:
			return t;
		}
	}
}
