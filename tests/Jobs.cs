/*
 * Tests that play each job through Scene.Act on a freshly built scene, then check objects and
 * prefs directly instead of reading the Changes output. The constructor clears PlayerPrefs and
 * calls Scene.Load before every test. Parallel runs are turned off because the engine, input and
 * prefs are all static and shared. Most actions run one frame each, and every "wait" runs 50
 * frames per second of game time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job played from the example's scene with the player's actions.
public class Jobs
{
	public Jobs()
	{
		// Engine.Reset keeps PlayerPrefs, so without this a pref such as BikeNo or GameStart would
		// carry over from the previous test.
		PlayerPrefs.DeleteAll();
		Scene.Load();
	}

	static void Play(params string[] actions)
	{
		foreach (var action in actions)
			Scene.Act(action);
	}

	/// <summary>
	/// Unlike Scene.Find, this also returns hidden objects and gives null for destroyed ones. Clip
	/// and Text then throw NullReferenceException on a missing object.
	/// </summary>
	static GameObject O(string name) => Engine.objects.Find(o => o.name == name);
	static string Clip(string name) => O(name).animation.playing;
	static string Text(string name) => O(name).GetComponent<Text>().text;
	static T Script<T>(string name) where T : Component => O(name).GetComponent<T>();

	[Fact]
	public void StartPlaysActionsAndGoesOnAfterAnError()
	{
		var output = new StringWriter();
		var stdout = Console.Out;
		// The unknown object in the fourth line shows that an error is printed and reading goes
		// on, because the dialog still opens on the next line.
		Console.SetIn(new StringReader("pref GameStart 1\naxis Vertical 1\nwait 1\nsend nothing OnMouseDown\nsend rate OnMouseDown\n"));
		Console.SetOut(output);
		Program.Main();
		Console.SetOut(stdout);
		var lines = output.ToString().Split('\n').ToList();
		Assert.Contains("  horsemodel: shown, plays Gallop", lines);
		Assert.Contains("  speedtext: shown, text \"9\"", lines);
		// Act throws before Main calls Print, so the error line follows the echoed action
		// directly.
		Assert.Equal("error: unknown object nothing", lines[lines.IndexOf("> send nothing OnMouseDown") + 1]);
		Assert.Contains("  dialog: shown", lines);
	}

	[Fact]
	public void Ride()
	{
		Play("pref GameStart 1", "axis Vertical 1", "wait 1");
		Assert.Equal("Gallop", Clip("horsemodel"));
		Assert.True(O("gallopsound").activeSelf);
		Assert.True(int.Parse(Text("speedtext")) > 0);
		Play("axis Vertical -1", "wait 3");
		Assert.Equal("WalkBack", Clip("horsemodel"));
		Assert.False(O("gallopsound").activeSelf);
		Assert.Equal("0", Text("speedtext"));
		Play("axis Vertical 0");
		Assert.Equal("Trot", Clip("horsemodel"));
		var at = O("horse").transform.position;
		Play("pref GameStart 0", "axis Vertical 1", "wait 1");
		Assert.Equal("Trot", Clip("horsemodel"));
		Assert.NotEqual(at, O("horse").transform.position);
		// The key frame plus "wait 0.9" is 46 frames, during which Jump is still playing. "wait
		// 0.2" adds 10 more, after which it has gone back to Gallop.
		Play("pref GameStart 1", "key space", "wait 0.9");
		Assert.Equal("Jump", Clip("horsemodel"));
		Assert.True(O("jumpsound").activeSelf);
		Play("wait 0.2");
		Assert.Equal("Gallop", Clip("horsemodel"));
	}

	[Fact]
	public void JumpButton()
	{
		var jump = Script<buttonJumpAnimation>("jumpbutton");
		Assert.Same(O("bus1"), jump.mainobj);
		// BikeNo 9 lies outside 1 to 5, and mainobj is expected to stay on bus4.
		Play("pref BikeNo 4", "pref BikeNo 9");
		Assert.Same(O("bus4"), jump.mainobj);
		Play("send jumpbutton buttonjumpAnim", "wait 0.9");
		Assert.Equal(0, PlayerPrefs.GetInt("GameStart"));
		Assert.True(O("jumpsound").activeSelf);
		Assert.Equal("Jump", Clip("bus4"));
		Play("wait 0.2");
		Assert.Equal(1, PlayerPrefs.GetInt("GameStart"));
		Play("send select OnMouseDown");
		// Load keeps prefs, and selecting picks bus3, the only shown bus. The rebuilt jump button
		// is therefore expected to start on bus3.
		Scene.Load();
		Assert.Same(O("bus3"), Script<buttonJumpAnimation>("jumpbutton").mainobj);
	}

	[Fact]
	public void TouchJoystick()
	{
		var stick = Script<Joystickcontrol>("joystick");
		var knob = Script<RectTransform>("knob");
		Assert.Same(O("bus1"), stick.cube);
		// The stub maps (250, 150) to (-50, 150) relative to the joystick at (300, 0).
		Play("send joystick OnPointerDown 250 150");
		Assert.Equal((2.5f, 0.5f), (stick.Horizontal(), stick.Vertical()));
		Assert.Equal(new Vector2(25f, 25f), knob.anchoredPosition);
		Play("send joystick OnDrag 300 200");
		Assert.Equal(5f / MathF.Sqrt(2f), stick.Horizontal(), 3);
		Assert.Equal(1f / MathF.Sqrt(2f), stick.Vertical(), 3);
		// Both axes are set before the release. After it, the stick is expected to report those
		// input axes and to recenter the knob.
		Play("axis Horizontal 0.3", "axis Vertical -0.4", "send joystick OnPointerUp");
		Assert.Equal((0.3f, -0.4f), (stick.Horizontal(), stick.Vertical()));
		Assert.Equal(new Vector2(), knob.anchoredPosition);
		Play("send select OnMouseDown");
		Scene.Load();
		Assert.Same(O("bus3"), Script<Joystickcontrol>("joystick").cube);
	}

	[Fact]
	public void JumpOverHurdles()
	{
		var colliders = new[] { "hurdle1", "hurdle2" }.SelectMany(h => O(h).GetComponents<Collider>()).ToList();
		// One frame for the send plus 70 for the wait keeps the jump on with all four hurdle
		// colliders off; 10 more frames end it.
		Play("send joystick IsJump", "wait 1.4");
		Assert.True(Script<Animator>("rider").flags["Isjump"]);
		Assert.All(colliders, c => Assert.False(c.enabled));
		Play("wait 0.2");
		Assert.False(Script<Animator>("rider").flags["Isjump"]);
		Assert.All(colliders, c => Assert.True(c.enabled));
	}

	[Fact]
	public void EnemyChasesHorse()
	{
		Play("axis Vertical 1", "wait 1");
		Assert.True(O("horse").transform.position.z > 0f);
		Assert.Equal(O("horse").transform.position, Script<NavMeshAgent>("enemy").destination);
	}

	[Fact]
	public void Coins()
	{
		// Each enter is one frame. rock is expected to stay while the three coins, summed, give 30
		// points.
		Play("enter horse coin1", "enter horse coin2", "enter horse rock", "enter horse coin10");
		Assert.Equal("30", Text("points"));
		Assert.Null(O("coin1") ?? O("coin2") ?? O("coin10"));
		Assert.NotNull(O("rock"));
		// Text.text starts null and stays so until the finish pref is set.
		Assert.Null(Text("score"));
		Play("pref finish 1");
		Assert.Equal(30, PlayerPrefs.GetInt("Score"));
		Assert.Equal("Score30", Text("score"));
	}

	[Fact]
	public void BusSelection()
	{
		Play("send select OnMouseDown");
		Assert.Equal(3, PlayerPrefs.GetInt("BikeNo"));
		Assert.Equal("loadinglevel", Application.loadedLevelName);
		// SetActive outside Act runs no frame, so the next send sees bus5 shown alongside bus3.
		O("bus5").SetActive(true);
		Play("send select OnMouseDown");
		Assert.Equal(5, PlayerPrefs.GetInt("BikeNo"));
		O("bus3").SetActive(false);
		O("bus5").SetActive(false);
		// With no bus shown, BikeNo is expected to keep its last value, 5.
		Play("send select OnMouseDown");
		Assert.Equal(5, PlayerPrefs.GetInt("BikeNo"));
	}

	[Fact]
	public void BusReset()
	{
		// Only bus1 is wired to busreset, so bus2 keeps its 90-degree tilt.
		Play("send busreset OnMouseDown");
		Assert.Equal(Vector3.zero, O("bus1").transform.eulerAngles);
		Assert.NotEqual(Vector3.zero, O("bus2").transform.eulerAngles);
	}

	[Fact]
	public void LevelReset()
	{
		Play("send levelreset OnPointerClick");
		Assert.All(Enumerable.Range(1, 5), i => Assert.Equal(Vector3.zero, O("bus" + i).transform.eulerAngles));
	}

	[Fact]
	public void Level2Button()
	{
		Play("send level2 Onclick");
		Assert.Equal("1city", Application.loadedLevelName);
	}

	[Fact]
	public void Dialog()
	{
		Play("send rate OnMouseDown");
		Assert.True(O("dialog").activeSelf);
	}

	[Fact]
	public void Feedback()
	{
		Play("send feedback OnMouseDown");
		// The Heyzap stub counts a Show only after a Fetch, so 1 means that both calls were made.
		Assert.Equal(1, Heyzap.HZInterstitialAd.shown);
		Assert.Equal("https://play.google.com/store/apps/details?id=com.example.feedbackapp", Application.openedURL);
	}

	[Fact]
	public void ParkCar1()
	{
		// Entering the other car's spot is expected to leave car1 in place and car2 kinematic.
		Play("enter car1 park2");
		Assert.True(O("car1").activeSelf);
		Assert.True(O("car2").rigidbody.isKinematic);
		Play("enter car1 park1");
		Assert.False(O("car1").activeSelf || O("car1cam").activeSelf);
		Assert.True(O("car1ontruck").activeSelf && O("car1ontruck").rigidbody.isKinematic);
		Assert.False(O("car2").rigidbody.isKinematic);
		Assert.True(O("car2cam").activeSelf);
	}

	[Fact]
	public void ParkCar2AndDriveTruck()
	{
		Play("enter car2 park1");
		Assert.True(O("car2").activeSelf);
		Assert.True(O("truckrod").activeSelf);
		Play("enter car2 park2");
		Assert.All(new[] { "truckrod", "park2", "car1cam", "car2cam", "car2" }, n => Assert.False(O(n).activeSelf));
		Assert.True(O("car2").rigidbody.isKinematic);
		Assert.True(O("truckcam").activeSelf);
		Assert.True(O("car2ontruck").activeSelf && O("car2ontruck").rigidbody.isKinematic);
		Assert.False(O("truck").rigidbody.isKinematic);
	}
}
