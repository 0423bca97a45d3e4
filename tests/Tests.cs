/*
 * Drives the scene that Program builds, using Build and Step, and checks what the scripts do to
 * sound, skip button, tint, truck, nitro meter, dialogs, coins and gates. Each test calls Build
 * first, so no state from an earlier test carries over. Time is counted in frames, 60 to a second.
 * Each touch point is a screen position chosen to fall inside one particular box.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Program;

// One class, so the tests run one at a time over the one scene of the start.
public class Tests
{
	/// <summary>
	/// Button lies in the nitro box, Buy and Close in the second and third refill boxes, and
	/// Insufficient in its own box; Off is covered only by the camera box.
	/// </summary>
	const string Button = "120 20", Buy = "250 20", Close = "300 20", Insufficient = "420 20", Off = "500 500";

	static bool Sound() => View.car.All(c => c.GetComponent<AudioSource>().enabled);
	static float Meter() => PlayerPrefs.GetFloat("nitroValue");

	[Fact]
	public void IntroSoundWaitsNineSeconds()
	{
		Build();
		Step("1");
		Assert.DoesNotContain(View.car, c => c.GetComponent<AudioSource>().enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("selectionOn"));
		Assert.Equal(1, PlayerPrefs.GetInt("selection"));
		// One frame plus 535 is 536 frames, about 8.93 seconds, and ten more make 546, about 9.1,
		// so the sound must turn on between the two checks.
		Step("535");
		Assert.False(Sound());
		Step("10");
		Assert.True(Sound());
	}

	[Fact]
	public void SkipButtonTurnsSoundOnAtOnce()
	{
		Build();
		Step("1");
		Assert.True(View.SkipBtn.activeSelf);
		Step("1 10 10 Began");
		Assert.False(View.SkipBtn.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("selectionOn"));
		Assert.True(Sound());
	}

	[Fact]
	public void TouchEndedAnywhereOrCancelledOnTheViewTurnsTintWhite()
	{
		Build();
		// A cancel on the nitro button keeps the grey tint, since that point hits the button and
		// not the view.
		Step("1 " + Button + " Canceled");
		Assert.Equal(0.5f, View.GetComponent<SpriteRenderer>().color.r);
		Step("1 " + Button + " Ended");
		Assert.Equal(new Color(1, 1, 1, 1), View.GetComponent<SpriteRenderer>().color);
		Build();
		Step("1 " + Off + " Canceled");
		Assert.Equal(new Color(1, 1, 1, 1), View.GetComponent<SpriteRenderer>().color);
	}

	[Fact]
	public void RaceStartActivatesTheChosenTruckOnly()
	{
		Build("Truck=3");
		Step("1");
		Assert.Same(Nitro.Truck3, Nitro.Truck);
		Assert.Equal(new[] { false, false, true, false }, View.car.Select(c => c.activeSelf));
		Assert.False(Nitro.t3Flame.activeSelf || Nitro.insufficientCashDialog.gameObject.activeSelf);
		Assert.Equal(5f, Meter());
		Build("Truck=5");
		Step("1");
		Assert.Null(Nitro.Truck);
		Assert.DoesNotContain(View.car, c => c.activeSelf);
	}

	[Fact]
	public void BarFollowsTheMeter()
	{
		Build();
		Step("1");
		PlayerPrefs.SetFloat("nitroValue", 2.5f);
		Step("1");
		Assert.Equal(0.5f, Nitro.nitroBarScale.localScale.y);
	}

	[Fact]
	public void NitroPushesWhileHeldAndStopsOnRelease()
	{
		Build("Truck=2", "dire=1");
		var truck = Nitro.Truck2;
		Step("1 " + Button + " Began");
		Assert.Equal(-50000, truck.rigidbody.force.z);
		Assert.True(Nitro.t2Flame.activeSelf);
		Assert.Equal("nitroButtonAnimation", Nitro.animation.playing);
		Step("3 " + Button + " Stationary");
		// The stub clears forces every frame, so the same value after three more frames means a
		// fresh push in each frame, not a sum.
		Assert.Equal(-50000, truck.rigidbody.force.z);
		// Four held frames take the meter from its full 5 down to 4.7.
		Assert.Equal(4.7f, Meter(), 3);
		Step("1 " + Off + " Ended");
		Assert.False(Nitro.t2Flame.activeSelf);
		// Ending the touch off the button drops the flame but keeps the button's animation, which
		// only an end on the button stops.
		Assert.NotNull(Nitro.animation.playing);
		Step("1 " + Button + " Ended");
		Assert.Null(Nitro.animation.playing);
	}

	[Theory]
	[InlineData("dire=0", Button)]
	[InlineData("dire=1", Off)]
	public void NoPushWithoutDireOrOffTheButton(string dire, string point)
	{
		Build("Truck=1", dire);
		Step("1 " + point + " Began");
		Step("1 " + point + " Stationary");
		Assert.Equal(0, Nitro.Truck1.rigidbody.force.z);
		Assert.False(Nitro.t1Flame.activeSelf);
		Assert.Equal(5f, Meter());
	}

	[Theory]
	[InlineData(Buy, 5f, 10)]
	[InlineData(Close, 0.1f, 40)]
	public void EmptyMeterWithCoinsOpensTheRefill(string choice, float meter, int coins)
	{
		Build("Truck=1", "dire=1", "TotalEarning=40");
		Step("1");
		PlayerPrefs.SetFloat("nitroValue", 0.1f);
		Step("1 " + Button + " Began");
		Assert.True(Nitro.unlockCashDialog.gameObject.activeSelf);
		// With timeScale 0 each frame adds no time, so the game stands still while the refill
		// dialog is open.
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Nitro.t1Flame.activeSelf);
		Step("1 " + choice + " Began");
		Assert.False(Nitro.unlockCashDialog.gameObject.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		// Buy refills the meter to 5 for 30 coins, taking 40 to 10, while Close leaves 0.1 and the
		// coins unchanged.
		Assert.Equal(meter, Meter());
		Assert.Equal(coins, PlayerPrefs.GetInt("TotalEarning"));
	}

	[Fact]
	public void EmptyMeterWithoutCoinsShowsInsufficientForTwoSeconds()
	{
		Build("Truck=1", "dire=1", "TotalEarning=29");
		Step("1");
		PlayerPrefs.SetFloat("nitroValue", 0);
		Step("1 " + Button + " Began");
		var dialog = Nitro.insufficientCashDialog.gameObject;
		Assert.True(dialog.activeSelf);
		Assert.False(Nitro.unlockCashDialog.gameObject.activeSelf);
		// The dialog opened on the second frame, so 110 more frames are about 1.83 seconds later
		// and it still shows, and 15 more make about 2.08, by which time it is gone.
		Step("110");
		Assert.True(dialog.activeSelf);
		Step("15");
		Assert.False(dialog.activeSelf);
		Step("1 " + Button + " Began");
		Step("1 " + Insufficient + " Began");
		Assert.False(dialog.activeSelf);
	}

	// Each gate (Value 4, TTtime 2, DDelay 1) waits a second, then is at 4 after three seconds;
	// a looping one is back at 0 after five. Elastic overshoots 4; a bounce never passes it.
	[Theory]
	[InlineData(0, 0, false, false)]
	[InlineData(1, 0, true, false)]
	[InlineData(2, 2, true, false)]
	[InlineData(3, 1, false, true)]
	[InlineData(4, 0, false, true)]
	public void GateMovesAlongItsEase(int gate, int axis, bool loop, bool bounce)
	{
		Build();
		float At() { var p = Gates[gate].transform.position; return new[] { p.x, p.y, p.z }[axis]; }
		Step("60");
		Assert.Equal(0, At());
		float most = 0;
		for (int i = 0; i < 120; i++) { Step("1"); most = System.Math.Max(most, At()); }
		Assert.Equal(4, At(), 2);
		// The 0.001 margin lets a bounce that lands exactly on 4 count as never passing it.
		Assert.Equal(bounce, most <= 4.001f);
		Step("120");
		Assert.Equal(loop ? 0 : 4, At(), 2);
	}
}
