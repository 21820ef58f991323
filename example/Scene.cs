/*
 * Builds one fixed scene of game objects with the game's scripts wired to one another, then runs
 * one frame so their Awake and Start run. Act turns one text action into input, a pref or a
 * message, and then runs frames. Changes turns the visible state into one string per object, plus
 * prefs, level, opened address and ad count, and returns only the entries that differ from its
 * previous call. Load resets the engine, the ad counter and that baseline, so it must run before
 * Act or Changes. All state lives in Engine's static lists, so only one scene exists at a time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnitySampleAssets.Vehicles.Car;

// The engine's part: builds the one scene with every script wired, and plays the player's actions.
public static class Scene
{
	/// <summary>
	/// Snapshot from the previous Changes call, keyed by object name plus the extra keys such as
	/// "prefs". Load empties it, so the first Changes after a load reports every entry.
	/// </summary>
	static Dictionary<string, string> seen = new Dictionary<string, string>();

	/// <summary>
	/// The GameObject constructor already registers the object in Engine.objects. With shown false
	/// the object is inactive, so Find refuses it and the engine's Live skips its scripts.
	/// </summary>
	static GameObject Make(string name, bool shown = true, string tag = "Untagged")
	{
		var o = new GameObject(name) { tag = tag };
		o.SetActive(shown);
		return o;
	}

	static T Make<T>(string name, bool shown = true, string tag = "Untagged") where T : Component
	{
		return Make(name, shown, tag).AddComponent<T>();
	}

	/// <summary>
	/// A Rigidbody plus a Collider. The "enter" action passes the Collider of its second object, so
	/// anything a script should touch needs one.
	/// </summary>
	static GameObject Body(string name, bool kinematic = false, string tag = "Untagged")
	{
		var o = Make(name, true, tag);
		o.AddComponent<Rigidbody>().isKinematic = kinematic;
		o.AddComponent<Collider>();
		return o;
	}

	/// <summary>
	/// The first object with the name wins, so with duplicate names the later ones can never be
	/// reached. It also throws when the object or any parent is inactive.
	/// </summary>
	public static GameObject Find(string name)
	{
		var o = Engine.objects.Find(g => g.name == name) ?? throw new ArgumentException("unknown object " + name);
		return o.activeInHierarchy ? o : throw new ArgumentException(name + " is hidden");
	}

	public static void Load()
	{
		Engine.Reset();
		Heyzap.HZInterstitialAd.shown = 0;
		seen = new Dictionary<string, string>();

		// Only bus3 is active, because i == 3. Each bus starts tilted 90 degrees about z, so a
		// reset to zero rotation shows up in Changes.
		var buses = Enumerable.Range(1, 5).Select(i => Make("bus" + i, i == 3)).ToArray();
		foreach (var bus in buses)
		{
			bus.AddComponent<Animation>();
			bus.transform.eulerAngles = new Vector3(0f, 0f, 90f);
		}
		var car1ontruck = Make<Rigidbody>("car1ontruck").gameObject;
		var horse = Body("horse");
		var ride = horse.AddComponent<CarUserControl>();
		ride.horseRunAnim = Make<Animation>("horsemodel").gameObject;
		ride.GallopSound = Make("gallopsound");
		ride.JumpSound = Make("jumpsound", false);
		ride.sppedtext = Make<Text>("speedtext");
		ride.leftarrow = new Texture();
		ride.car1ontruck = car1ontruck;
		var coins = horse.AddComponent<FireBallCoin>();
		coins.points = Make<Text>("points");
		coins.ScoreText = Make<Text>("score");
		Make<NavMeshAgent>("enemy").gameObject.AddComponent<EnemyMovement>().my_player = horse.transform;
		// Each coin has its own tag and rock keeps "Untagged". The Coins test expects only the
		// three tagged bodies to be removed on contact.
		Body("coin1", false, "Particles1");
		Body("coin2", false, "Particle2");
		Body("coin10", false, "Particle10");
		Body("rock");

		var select = Make<bus_selection_manage>("select");
		select.bus1 = buses[0];
		select.bus2 = buses[1];
		select.bus3 = buses[2];
		select.bus4 = buses[3];
		select.bus5 = buses[4];
		Make<bus_reset>("busreset").bus = buses[0];
		var reset = Make<LevelReset>("levelreset");
		reset.car1 = buses[0];
		reset.car2 = buses[1];
		reset.car3 = buses[2];
		reset.car4 = buses[3];
		reset.car5 = buses[4];
		var record = Make<busrecord>("record");
		record.bus1 = buses[0];
		record.bus2 = buses[1];
		var jump = Make<buttonJumpAnimation>("jumpbutton");
		jump.cars = buses;
		jump.JumpSound = ride.JumpSound;

		var joystick = Make<RectTransform>("joystick");
		joystick.position = new Vector3(300f, 0f);
		joystick.sizeDelta = new Vector2(200f, 200f);
		joystick.gameObject.AddComponent<Image>();
		var knob = Make<RectTransform>("knob");
		knob.gameObject.AddComponent<Image>();
		knob.parent = joystick;
		var stick = joystick.gameObject.AddComponent<Joystickcontrol>();
		stick.playercar1 = buses[0];
		stick.playercar2 = buses[1];
		stick.playercar3 = buses[2];
		stick.playercar4 = buses[3];
		stick.playercar5 = buses[4];
		stick.anim = Make<Animator>("rider");
		// Each hurdle gets two Colliders, because AddComponent always appends a new one.
		// jumpHurdle1 holds the first of each and jumpHurdle2 the second.
		stick.jumpHurdlemain = new[] { Make("hurdle1"), Make("hurdle2") };
		stick.jumpHurdle1 = stick.jumpHurdlemain.Select(h => h.AddComponent<Collider>()).ToArray();
		stick.jumpHurdle2 = stick.jumpHurdlemain.Select(h => h.AddComponent<Collider>()).ToArray();

		Make<ScriptforLeve2>("level2");
		Make<dialoguebox>("rate").dialog_box = Make("dialog", false);
		Make<feedback>("feedback");

		var car2ontruck = Make<Rigidbody>("car2ontruck").gameObject;
		var car1cam = Make("car1cam");
		var car2cam = Make("car2cam", false);
		var car2 = Body("car2", true);
		var parking1 = Body("car1").AddComponent<car_parkpoint>();
		parking1.car1ontruck = car1ontruck;
		parking1.car1cam = car1cam;
		parking1.car2cam = car2cam;
		parking1.car2 = car2;
		var parking2 = car2.AddComponent<car2park>();
		parking2.car2ontruck = car2ontruck;
		parking2.car1cam = car1cam;
		parking2.car2cam = car2cam;
		parking2.truckcam = Make("truckcam", false);
		parking2.truck = Make<Rigidbody>("truck").gameObject;
		// Make<Rigidbody> leaves isKinematic false, so the truck is set kinematic here.
		parking2.truck.rigidbody.isKinematic = true;
		parking2.truckrod = Make("truckrod");
		Body("park1", false, "car1park");
		parking2.parkpoint = Body("park2", false, "car2park");
		// Runs Awake and Start for scripts on active objects before the first action. Scripts on
		// hidden buses wait until those buses are shown.
		Engine.Frame();
	}

	// Plays one action; each but wait is followed by one frame.
	public static void Act(string line)
	{
		// Extra spaces are dropped. A missing word throws IndexOutOfRangeException, which Program
		// prints as an error.
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w[0])
		{
		case "wait":
			// Seconds become 0.02-second frames: "wait 1" is 50 frames and "wait 0.9" is 45.
			// Rounding keeps float error from losing a frame, and zero or a negative time runs
			// none.
			for (int i = (int)Math.Round(Number(w[1]) / Time.fixedDeltaTime); i > 0; i--)
				Engine.Frame();
			return;
		case "axis":
			Input.SetAxis(w[1], Number(w[2]));
			break;
		case "key":
			Input.PressKey(w[1]);
			break;
		case "send":
			// The point is used only when both coordinates are given; otherwise it is (0, 0).
			var at = w.Length > 4 ? new Vector2(Number(w[3]), Number(w[4])) : new Vector2();
			// Send is false when no script on the object has a method by that name, so a mistyped
			// message fails loudly.
			if (!Engine.Send(Find(w[1]), w[2], new PointerEventData { position = at }))
				throw new ArgumentException("nothing on " + w[1] + " takes " + w[2]);
			break;
		case "enter":
			// Passes the first Collider of the second object; the receiving object needs no
			// collider of its own.
			Engine.Send(Find(w[1]), "OnTriggerEnter", Find(w[2]).GetComponent<Collider>());
			break;
		case "pref":
			PlayerPrefs.SetInt(w[1], int.Parse(w[2]));
			break;
		default:
			throw new ArgumentException("unknown action " + w[0]);
		}
		Engine.Frame();
	}

	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	// What a player would see that changed since the last call, one line an object.
	public static List<string> Changes()
	{
		var now = new Dictionary<string, string>();
		foreach (var o in Engine.objects)
		{
			var parts = new List<string> { o.activeSelf ? "shown" : "hidden" };
			if (o.transform.eulerAngles.magnitude > 0f)
				parts.Add("rotation " + o.transform.eulerAngles);
			parts.AddRange(o.GetComponents<Component>().Select(Describe).Where(d => !string.IsNullOrEmpty(d)));
			now[o.name] = string.Join(", ", parts);
		}
		// The four int keys are listed only when set, while selectedbus always appears, with an
		// empty string when unset.
		now["prefs"] = string.Join(", ", new[] { "GameStart", "BikeNo", "finish", "Score" }.Where(PlayerPrefs.HasKey)
			.Select(k => k + " " + PlayerPrefs.GetInt(k)).Append("selectedbus " + PlayerPrefs.GetString("selectedbus")));
		now["level loaded"] = Application.loadedLevelName;
		now["address opened"] = Application.openedURL;
		now["ads shown"] = Heyzap.HZInterstitialAd.shown.ToString();
		// New or changed entries come first, in snapshot order, then names that vanished, such as
		// destroyed coins, as "gone".
		var changes = now.Where(c => !seen.TryGetValue(c.Key, out var v) || v != c.Value).Select(c => c.Key + ": " + c.Value)
			.Concat(seen.Keys.Except(now.Keys).Select(k => k + ": gone")).ToList();
		seen = now;
		return changes;
	}

	/// <summary>
	/// A plain Transform gives null, so position changes never appear; only the rotation line and a
	/// RectTransform's anchoredPosition do. A null result is dropped by Changes.
	/// </summary>
	static string Describe(Component c)
	{
		switch (c)
		{
		case Text t: return "text \"" + t.text + "\"";
		// Before any clip has played nothing is shown.
		case Animation a: return a.playing == null ? null : "plays " + a.playing;
		case Rigidbody r: return r.isKinematic ? "kinematic" : "movable";
		case Collider k: return k.enabled ? "collider on" : "collider off";
		// An Animator with no flags gives an empty string, which Changes also drops.
		case Animator a: return string.Join(", ", a.flags.Select(f => f.Key + " " + f.Value));
		case NavMeshAgent n: return "destination " + n.destination;
		case RectTransform r: return "at " + r.anchoredPosition;
		case Joystickcontrol j: return $"Horizontal() {j.Horizontal():0.00}, Vertical() {j.Vertical():0.00}";
		default: return null;
		}
	}
}
