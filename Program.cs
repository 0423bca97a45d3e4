// The start: does the host's part that Unity does for the scripts in src/. It lays out one scene,
// saves the prefs given as key=value arguments, then reads steps from standard input, each
// "N" (N frames, no touch) or "N x y Phase" (N frames with one touch there), and after each step
// prints one line of what the screen shows.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static CameraView View;
	public static touchnitro Nitro;
	public static GameObject[] Gates;

	/// <summary>
	/// Each line of standard input is one step, and every step is followed by exactly one report
	/// line; the loop ends when input ends.
	/// </summary>
	static void Main(string[] args)
	{
		Build(args);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Step(line);
			Console.WriteLine(Show());
		}
	}

	// Loads the scene afresh: the touch points are in the README.
	public static void Build(params string[] prefs)
	{
		// Clears the scene list, prefs and clock first, because objects from an earlier Build
		// would otherwise still update each frame and catch touches.
		GameObject.all.Clear();
		PlayerPrefs.values.Clear();
		Time.time = 0;
		Time.timeScale = 1;
		// Each argument is split at '=' and its value must parse as an int, so "Truck=3" stores 3
		// and an argument with no '=' throws. These values are set before any Start runs, since
		// scripts start only on the first frame.
		foreach (var p in prefs) PlayerPrefs.SetInt(p.Split('=')[0], int.Parse(p.Split('=')[1]));

		// The camera box spans 0 to 1000 on both axes, so a touch there hits it unless a box made
		// later also holds the point.
		var cam = Box("Main Camera", 0, 0, 1000, 1000);
		cam.AddComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f, 1);
		View = cam.AddComponent<CameraView>();
		View.camera = cam.AddComponent<Camera>();
		View.SkipBtn = Box("Skip", 0, 0, 20, 20);
		new GameObject("Hud Camera").AddComponent<HudCameraScript>();

		var button = Box("Nitro", 100, 0, 40, 40);
		button.AddComponent<Animation>();
		Nitro = button.AddComponent<touchnitro>();
		Nitro.Camra = View.camera;
		// The chained assignments make View.car and Nitro's four truck fields refer to the same
		// objects, all of them inactive.
		View.car = new[] { Nitro.Truck1 = Truck(1), Nitro.Truck2 = Truck(2), Nitro.Truck3 = Truck(3), Nitro.Truck4 = Truck(4) };
		Nitro.t1Flame = new GameObject("Flame1");
		Nitro.t2Flame = new GameObject("Flame2");
		Nitro.t3Flame = new GameObject("Flame3");
		Nitro.t4Flame = new GameObject("Flame4");
		Nitro.unlockCashDialog = new GameObject("Refill").transform;
		// Three boxes at x 200, 250 and 300 become children of the dialog, so hiding the dialog
		// also keeps touches from hitting them.
		for (int i = 0; i < 3; i++) Box("Refill" + i, 200 + 50 * i, 0, 40, 40).transform.SetParent(Nitro.unlockCashDialog);
		Nitro.unlockCashDialog.gameObject.SetActive(false);
		Nitro.insufficientCashDialog = Box("Insufficient", 400, 0, 40, 40).transform;
		Nitro.nitroBarScale = new GameObject("Bar").transform;

		Gates = new[] { Gate<EaseInOutElasticXaxis>(), Gate<EaseInOutElasticXaxisLoop>(), Gate<EaseInOutElasticZaxis>(), Gate<EaseOutBounce>(), Gate<EaseOutBounceXaxis>() };
	}

	static GameObject Box(string name, float x, float y, float w, float h)
	{
		var g = new GameObject(name);
		var c = g.AddComponent<Collider>();
		c.x = x; c.y = y; c.w = w; c.h = h;
		return g;
	}

	static GameObject Truck(int i)
	{
		var t = new GameObject("Truck" + i);
		t.SetActive(false);
		t.AddComponent<Rigidbody>();
		t.AddComponent<AudioSource>();
		return t;
	}

	static GameObject Gate<T>() where T : MonoBehaviour, new()
	{
		var g = new GameObject(typeof(T).Name);
		// Every T must have members named Gate, Value, TTtime and DDelay, because the dynamic
		// assignments resolve at run time and a missing member throws during Build.
		dynamic script = g.AddComponent<T>();
		script.Gate = g; script.Value = 4f; script.TTtime = 2f; script.DDelay = 1f;
		return g;
	}

	public static void Step(string line)
	{
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Touches are cleared on each step, so a touch lasts only for its own line's frames: "3
		// 120 20 Stationary" runs three frames with that same touch.
		Input.touches.Clear();
		// A touch needs four words and a TouchPhase name; with fewer words the step runs
		// untouched.
		if (w.Length > 3) Input.touches.Add(new Touch { position = new Vector2(float.Parse(w[1]), float.Parse(w[2])), phase = Enum.Parse<TouchPhase>(w[3]) });
		for (int n = int.Parse(w[0]); n > 0; n--) MonoBehaviour.Frame();
	}

	static string Shown(GameObject g) => g.activeSelf ? "shown" : "hidden";

	public static string Show()
	{
		// Nitro.Truck is null when no truck was chosen, which prints truck none and an empty
		// force.
		var truck = Nitro.Truck;
		bool flame = new[] { Nitro.t1Flame, Nitro.t2Flame, Nitro.t3Flame, Nitro.t4Flame }.Any(f => f.activeSelf);
		return $"t={Time.time:0.00} sound {(View.car.All(c => c.GetComponent<AudioSource>().enabled) ? "on" : "off")} skip {Shown(View.SkipBtn)}"
			+ $" tint {View.GetComponent<SpriteRenderer>().color} truck {truck?.name ?? "none"} force {truck?.rigidbody.force} flame {(flame ? "on" : "off")}"
			+ $" nitro {PlayerPrefs.GetFloat("nitroValue"):0.0} bar {Nitro.nitroBarScale.localScale.y:0.00} anim {Nitro.animation.playing ?? "none"}"
			+ $" refill {Shown(Nitro.unlockCashDialog.gameObject)} insufficient {Shown(Nitro.insufficientCashDialog.gameObject)} timeScale {Time.timeScale}"
			+ $" coins {PlayerPrefs.GetInt("TotalEarning")} gates {string.Join(" ", Gates.Select(g => g.transform.position))}";
	}
}
