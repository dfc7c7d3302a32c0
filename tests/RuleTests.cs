/*
 * Checks the rules the jobs rest on, by table where a rule has several cases: pay and unlocking by
 * scene, refused purchases, locked levels, countdown starts, pause, sound and reward codes,
 * celebration, the helicopter and Escape. Each case types its commands from a fresh player.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : GameTest
{
	/// <summary>
	/// Columns: scene, leval before, leval after, pay. leval moves only when the scene is leval
	/// plus 1: 0 to 1 after scene 1 and 6 to 7 after scene 7, while 5 stays 5 after scene 3 and 0
	/// stays 0 after scene 11.
	/// </summary>
	[Theory]
	[InlineData(1, 0, 1, 10000)]
	[InlineData(3, 5, 5, 20000)]
	[InlineData(7, 6, 7, 30000)]
	[InlineData(11, 0, 0, 50000)]
	public void WinPaysByScene_UnlocksOnlyFromTheNewestOpenLevel(int scene, int leval, int levalAfter, int pay)
	{
		PlayerPrefs.SetInt("leval", leval);
		Do($"load {scene}", "click GameManager.Enemykilled", "click GameManager.Enemykilled", "click GameManager.Enemykilled",
			"key F", "wait 2.1");
		Assert.True(On("winPannel") && !On("weaponbox"));
		Assert.Equal(levalAfter, Pref("leval"));
		Assert.Equal(pay, Pref("reward"));
	}

	[Fact]
	public void PurchaseRefusedWhenCashIsShort_AndNothingIsBoughtAtSlotZero()
	{
		// Buying at slot zero changes no cash.
		Do("click MenuManager.play", "click store.purchase 0");
		Assert.Equal(5000, Pref("reward"));
		// A 15000 gun is refused with 5000 cash, and the buy button stays shown.
		Do("click store.NEXT", "click store.purchase 15000");
		Assert.Equal(5000, Pref("reward"));
		Assert.True(On("p1") && !On("h1") && Pref("gun1") == 0);
	}

	[Fact]
	public void LockedLevelButtonDoesNothing()
	{
		// With leval 0, button 1 stays locked and opens no loading panel.
		Do("click MenuManager.StorePlay", "click LevelsSelection.start 1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(On("loadingPannel"));
	}

	/// <summary>
	/// Each row is a scene and what its countdown shows after the first frame.
	/// </summary>
	[Theory]
	[InlineData(2, "05:59")]
	[InlineData(6, "07:59")]
	[InlineData(16, "08:19")]
	[InlineData(25, "10:09")]
	public void CountdownStartsBySceneInMinutesAndSeconds(int scene, string shown)
	{
		Do($"load {scene}");
		Assert.Equal(shown, Text("minutes") + Text("seconds"));
	}

	[Fact]
	public void CountdownStandsStillWhilePaused()
	{
		// A paused game loses no countdown time; after resume two seconds take it from 04:59 to
		// 04:57.
		Do("load 1", "click GameManager.pause", "wait 2");
		Assert.Equal("04:59", Text("minutes") + Text("seconds"));
		Do("click GameManager.resume", "wait 2");
		Assert.Equal("04:57", Text("minutes") + Text("seconds"));
	}

	/// <summary>
	/// Columns: sound pref, S_on shown, S_off shown, muted. A pref of 2 shows both buttons and
	/// leaves sound on.
	/// </summary>
	[Theory]
	[InlineData(1, false, true, true)]
	[InlineData(0, true, false, false)]
	[InlineData(2, true, true, false)]
	public void SoundPrefSetsTheButtonsAndMute(int sound, bool soundOnShown, bool soundOffShown, bool mute)
	{
		PlayerPrefs.SetInt("sound", sound);
		Do("load 0");
		Assert.Equal((soundOnShown, soundOffShown, mute), (On("S_on"), On("S_off"), Script<AudioSource>().mute));
	}

	/// <summary>
	/// Code 1 adds 5000 cash; codes 2 and 3 pay nothing. Each code is read on the menu's next frame
	/// and then reset to 0.
	/// </summary>
	[Theory]
	[InlineData(1, 10000, "Video is Watched Successfully! 5000$ cash is rewarded!")]
	[InlineData(2, 5000, "You didn't watch the Complete Video. No Award is Rewarded.")]
	[InlineData(3, 5000, "No Video is available yet. Try Again Later.")]
	public void RewardedVideoCodes(int code, int cash, string message)
	{
		PlayerPrefs.SetInt("reward", 5000);
		PlayerPrefs.SetInt("Reward", code);
		Do("wait 0.02");
		Assert.True(On("adspannel"));
		Assert.Equal(message, Text("adstext"));
		Assert.Equal(cash, Pref("reward"));
		Assert.Equal(0, Pref("Reward"));
	}

	[Fact]
	public void CelebrationNeedsBothThePrefAndTheFlag()
	{
		Do("load 6");
		PlayerPrefs.SetInt("celebrate", 1);
		Do("wait 0.1");
		PlayerPrefs.SetInt("celebrate", 0);
		publicAnimation.celebaration = true;
		Do("wait 0.1");
		// The pref alone, or the flag alone, leaves the clip at idle.
		Assert.Equal("idle", Script<Animation>().clip);
		PlayerPrefs.SetInt("celebrate", 1);
		Do("wait 0.1");
		Assert.Equal("celebration3", Script<Animation>().clip);
	}

	[Fact]
	public void HeliShowsTheHelicopterInsteadOfTheWinAndIsCleared()
	{
		ReachExit(4);
		Do("wait 2.1");
		// Scene 4 sets the heli pref when the level ends, and a later step clears it and shows the
		// helicopter.
		Assert.Equal(1, Pref("heli"));
		Do("wait 6");
		Assert.True(On("heli") && !On("cam2") && !On("hackingPannel"));
		Assert.Equal(0, Pref("heli"));
		Do("wait 3");
		Assert.False(On("winPannel"));
	}

	[Fact]
	public void MenuEscapeClosesInOrder()
	{
		Do("key Escape");
		Assert.True(On("exit") && !On("main"));
		Do("key Escape");
		Assert.True(On("main") && !On("exit"));
		Do("click MenuManager.play", "key Escape");
		Assert.True(On("main") && !On("Store"));
		Do("click MenuManager.StorePlay", "key Escape");
		Assert.True(On("main") && !On("levels"));
	}
}
