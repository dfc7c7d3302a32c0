/*
 * Plays each job from the menu through a mission's end as typed commands, then checks panels by
 * whether they are on, texts, slider values, animation clips, saved prefs and the loaded scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of ../shared/DESIGN.md, typed as a player would.</summary>
public class JobTests : GameTest
{
	[Fact]
	public void MenuPanelsOpenCloseAndQuit()
	{
		Do("click MenuManager.play");
		Assert.True(On("Store") && !On("main"));
		Do("click MenuManager.StorePlay");
		Assert.True(On("levels") && !On("Store"));
		Do("click MenuManager.levelback", "click MenuManager.Exit");
		Assert.True(On("exit") && !On("main"));
		Do("click MenuManager.no");
		Assert.True(On("main") && !On("exit"));
		// Exit then yes prints "quit" and sets the flag that ends the host's loop.
		Assert.Contains("quit", Output("click MenuManager.Exit", "click MenuManager.yes"));
		Assert.True(Application.quitting);
	}

	[Fact]
	public void SoundButtonsMuteAndTheMissionFollows()
	{
		Do("click MenuManager.soundOn");
		// Sound pref 1 means muted, and the buttons swap.
		Assert.True(Script<AudioSource>().mute && On("S_off") && !On("S_on"));
		Assert.Equal(1, Pref("sound"));
		Do("load 3");
		// A newly opened mission reads the saved pref, so the mute carries over.
		Assert.True(Script<AudioSource>().mute);
		Do("load 0", "click MenuManager.soundOff");
		Assert.False(Script<AudioSource>().mute);
		Assert.Equal(0, Pref("sound"));
	}

	[Fact]
	public void RateAndMoreOpenTheStorePages()
	{
		// Trim drops the newline that WriteLine adds after the printed address.
		Assert.Equal("open https://play.google.com/store/apps/details?id=com.example.actiongame",
			Output("click MenuManager.rate").Trim());
		Assert.Equal("open https://play.google.com/store/apps/developer?id=Example+Studio",
			Output("click MenuManager.more").Trim());
	}

	[Fact]
	public void RewardedVideoShowsItsPanelAndCrossClosesIt()
	{
		Do("click MenuManager.ShowRewardedVide");
		Assert.True(On("adspannel"));
		// AdsManager answers with code 3, no video, and the menu shows the message that matches
		// it.
		Assert.Equal("No Video is available yet. Try Again Later.", Text("adstext"));
		Do("click MenuManager.adcross");
		Assert.False(On("adspannel"));
	}

	[Fact]
	public void StoreBrowsesAndBuysTheShownGunForGood()
	{
		Do("click MenuManager.play");
		Assert.Equal("5000", Text("cash"));
		// Enough cash is set first so that the 15000 purchase can go through.
		PlayerPrefs.SetInt("reward", 20000);
		Do("click store.NEXT", "click store.purchase 15000");
		Assert.True(On("guns1") && !On("guns0") && On("h1") && !On("p1") && !On("pur1"));
		// 20000 less the 15000 price leaves 5000.
		Assert.Equal(5000, Pref("reward"));
		Do("click store.NEXT", "click store.NEXT", "click store.NEXT", "click store.NEXT", "click store.NEXT");
		// guns5 is the last of six guns, so the next button is hidden there.
		Assert.True(On("guns5") && !Script<store>().next.activeInHierarchy);
		Do("click store.PREVIOUS");
		Assert.True(On("guns4") && Script<store>().next.activeInHierarchy);
		Do("load 0", "click MenuManager.play");
		// Reopening the menu reads the purchase back from prefs, so it lasts.
		Assert.True(On("h1") && !On("p1"));
		Assert.Equal("5000", Text("cash"));
	}

	[Fact]
	public void OpenLevelLoadsItsSceneAndPagesTurn()
	{
		PlayerPrefs.SetInt("leval", 2);
		Do("click MenuManager.StorePlay");
		// With leval 2, levels 0 to 2 are open and the lock from index 3 on stays shown.
		Assert.True(!On("locks2") && On("locks3"));
		Do("click LevelsSelection.NEXT");
		Assert.True(On("levels1") && !On("levels0"));
		Do("click LevelsSelection.PREVIOUS");
		Assert.True(On("levels0") && !On("levels1"));
		Do("click LevelsSelection.start 2");
		// Level button 2 opens scene 3, one past the button index.
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void CutsceneTypesItsStoryThenOpensLevelOne()
	{
		Do("load Cutscene", "wait 0.5");
		Assert.StartsWith("Agent", Text("desc"));
		// Half a second in, the story has started typing but is not yet whole.
		Assert.NotEqual("Agent, clear the compound and reach the exit.", Text("desc"));
		Do("wait 29");
		Assert.Equal(26, Application.loadedLevel);
		// The cutscene runs about thirty seconds before it opens Level One by itself.
		Do("wait 1");
		Assert.Equal(1, Application.loadedLevel);
		Do("load Cutscene", "click cutOne.startLevel");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void BriefingThenObjectivesTurnTheGameplayOn()
	{
		Do("load 1", "wait 4");
		Assert.True(On("descpannel") && !On("desc1"));
		Assert.Equal("Agent, clear the compound and reach the exit.", Text("desc"));
		Do("click GameManager.automaticstart");
		// VisibleBodyy is destroyed, and destroyed objects leave the list that Find searches, so
		// it returns null.
		Assert.True(On("desc1") && !On("descpannel") && GameObject.Find("VisibleBodyy") == null);
		Assert.True(Script<RadarSystem>().enabled);
		Do("click GameManager.OK1");
		Assert.True(On("Gameplay0") && On("desc3") && !On("desc1"));
	}

	[Fact]
	public void AllKilledShowsTheExitAndReachingItEndsTheLevel()
	{
		Do("load 1", "click GameManager.automaticstart", "click GameManager.OK1", "move Arrow 40 0 40",
			"click GameManager.Enemykilled", "click GameManager.Enemykilled");
		Assert.Equal("2", Text("enemyKilled"));
		// The exit shows up between 0.9 and 1.1 seconds after the third kill.
		Do("click GameManager.Enemykilled", "wait 0.9");
		Assert.False(On("finish"));
		Do("wait 0.2");
		Assert.True(On("finish") && On("desc2") && !On("Gameplay0"));
		// The arrow at (40, 0, 40) looks at the exit at (0, 0, 40): the difference (-40, 0, 0)
		// divided by the distance 40 gives (-1, 0, 0).
		Assert.Equal("(-1.00, 0.00, 0.00)", GameObject.Find("Arrow").transform.forward.ToString());
		// The Player one unit short of the exit is close enough to end the level.
		Do("click GameManager.OK2", "move Player 0 0 39", "wait 2.1");
		Assert.True(On("Endingcam") && !On("finish") && !On("players0") && On("pickbtn"));
		Do("load 1", "click GameManager.Enemykilled", "click GameManager.Enemykilled", "click GameManager.Enemykilled",
			"wait 1.1", "click GameManager.restart", "move Player 0 0 40", "wait 2.1");
		Assert.False(On("Endingcam") || On("pickbtn"));
	}

	[Theory]
	[InlineData(1, "celebration3", "")]
	[InlineData(2, "idle", "Bypassing the firewall")]
	public void FinaleWinsAndPays(int scene, string clip, string hackingText)
	{
		ReachExit(scene);
		Do("wait 2.1");
		// Only the even scene, which carries the bomb, shows the hacking panel.
		Assert.Equal(scene == 2, On("hackingPannel"));
		Do("wait 8");
		Assert.True(On("winPannel"));
		Assert.Equal(clip, Script<Animation>().clip);
		Assert.Equal(hackingText, Text("hackingTxt"));
		// Only scene 1 raises leval, from 0 to 1; scene 2 is not the next open level.
		Assert.Equal(scene == 1 ? 1 : 0, Pref("leval"));
		Assert.Equal(scene == 1 ? 10000 : 20000, Pref("reward"));
		Assert.Equal(Pref("reward").ToString(), Text("totalcash"));
	}

	[Fact]
	public void ObjectiveKeyDescribesThenDefusesTheBomb()
	{
		Do("load 2", "key F");
		Assert.True(On("description"));
		// Holding F for 0.65 seconds raises the slider to 10 of its 100.
		Do("click GameManager.Enemykilled", "click GameManager.Enemykilled", "click GameManager.Enemykilled", "key F 0.65");
		Assert.Equal(10f, Script<MissionControl>().bombdiffuse.value);
		Do("key F 5", "wait 2.1");
		Assert.Equal(100f, Script<MissionControl>().bombdiffuse.value);
		Assert.True(On("winPannel"));
	}

	[Fact]
	public void CountdownRunsOutToTheLosePanel()
	{
		Do("load 1", "wait 1");
		// Scene 1's countdown shows 04:59 after the first frame, so one second later it reads
		// 04:58.
		Assert.Equal("04:58", Text("minutes") + Text("seconds"));
		Script<timer>().Timer = 0.5f;
		// With half a second left, the lose panel comes between 2.4 and 2.6 seconds later.
		Do("wait 2.4");
		Assert.False(On("loosePannel"));
		Do("wait 0.2");
		Assert.True(On("loosePannel") && !On("gameplay"));
		Assert.Equal(0f, Time.timeScale);
		Do("wait 1");
		// The frozen time scale keeps the countdown at zero.
		Assert.Equal("00:00", Text("minutes") + Text("seconds"));
	}

	[Fact]
	public void PauseResumeRestartHomeAndNext()
	{
		Do("load 5", "key Escape");
		Assert.True(On("PausePannel") && !On("gameplay"));
		Assert.Equal(0f, Time.timeScale);
		Do("click GameManager.resume");
		Assert.True(!On("PausePannel") && On("gameplay"));
		Assert.Equal(1f, Time.timeScale);
		Do("click GameManager.Enemykilled", "click GameManager.restart");
		Assert.Equal(5, Application.loadedLevel);
		Assert.Equal("0", Text("enemyKilled"));
		Do("click GameManager.home");
		Assert.True(Application.loadedLevel == 0 && On("main"));
		Do("load 5", "click GameManager.next");
		// Next from a mission returns to the menu with the level list open.
		Assert.True(Application.loadedLevel == 0 && On("levels") && !On("main"));
	}
}
