// A small working replacement of the iTween calls the scripts make, written from those callers:
// MoveTo slides the target's position on the axes named to the values given, in scaled time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInOutElastic, easeOutBounce }
	public enum LoopType { none, pingPong }

	Hashtable args;
	Vector3 from, to;
	float elapsed;

	public static Hashtable Hash(params object[] pairs)
	{
		var h = new Hashtable();
		for (int i = 0; i < pairs.Length; i += 2) h[pairs[i]] = pairs[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.from = tween.to = target.transform.position;
		if (args.Contains("x")) tween.to.x = (float)args["x"];
		if (args.Contains("y")) tween.to.y = (float)args["y"];
		if (args.Contains("z")) tween.to.z = (float)args["z"];
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float s = (elapsed - (float)args["delay"]) / (float)args["time"];
		if (s < 0) return;
		int leg = (int)s;
		if ((LoopType)args["loopType"] == LoopType.none && leg > 0) { leg = 0; s = 1; } else s -= leg;
		float e = Ease((EaseType)args["easeType"], s);
		transform.position = leg % 2 == 0 ? from + (to - from) * e : to + (from - to) * e;
	}

	static float Ease(EaseType type, float s)
	{
		if (type == EaseType.easeOutBounce)
		{
			// Parabolic arcs that land on 1, each lower than the last.
			if (s < 1 / 2.75f) return 7.5625f * s * s;
			if (s < 2 / 2.75f) { s -= 1.5f / 2.75f; return 7.5625f * s * s + 0.75f; }
			if (s < 2.5f / 2.75f) { s -= 2.25f / 2.75f; return 7.5625f * s * s + 0.9375f; }
			s -= 2.625f / 2.75f;
			return 7.5625f * s * s + 0.984375f;
		}
		// A sine that swells out of 0 up to the middle, then dies away into 1.
		if (s <= 0) return 0;
		if (s >= 1) return 1;
		float wave = MathF.Sin((20 * s - 11.125f) * 2 * MathF.PI / 4.5f);
		return s < 0.5f ? -MathF.Pow(2, 20 * s - 10) * wave / 2 : MathF.Pow(2, -20 * s + 10) * wave / 2 + 1;
	}
}
