/*
 * Drives one mission scene from intro to result. Start types the story into the description panel.
 * automaticstart, OK1 and OK2 then step through the briefing panels and switch the Gameplay
 * objects on and off. Update polls static flags that other scripts set (Enemyfinish, loose, win)
 * and clears each one before starting its coroutine, so each runs once. Reaching the ending point
 * starts levelEnd, which hands off to hacking or publicAnimation through their static flags. Those
 * later set win, and ShowWIN freezes time, unlocks the next level and adds the cash reward in
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake to the manager that woke last, so other scripts can reach this scene's manager
	/// through it.
	/// </summary>
	public static GameManager instance;

	public GameObject gameplay;
	public GameObject descpannel;
	public GameObject startCam;
	public GameObject Endingcam;

	public GameObject VisibleBodyy;
	public GameObject VisibleBoddy1;
	public GameObject Player;
	public GameObject desc1;
	public GameObject desc2;
	public GameObject desc3;
	public GameObject desc4;
	public GameObject endingpoint;
	public GameObject winPannel;
	public GameObject loosePannel;
	public GameObject PausePannel;
	public GameObject redar;

	public GameObject cam;

	public GameObject[] enemies;
	public GameObject[] Gameplay;
	public GameObject[] players;

	public Text desc;
	public string story;
	public Text enemyKilled;
	/// <summary>
	/// Static, so it keeps its value across scene loads; Start resets it to 0 for each mission.
	/// </summary>
	public static int kill;

	public Text totalcash;

	public Slider slid;
	public Text gameplayTxt;

	/// <summary>
	/// One-shot flags: another script sets one to true, and Update clears it and starts the
	/// matching coroutine, so each result runs once per set.
	/// </summary>
	public static bool win;
	public static bool loose;
	public static bool Enemyfinish;
	/// <summary>
	/// True only from the moment EnemyFinnish opens the ending point until the player reaches it;
	/// it guards the distance check in Update.
	/// </summary>
	public static bool endpoint;
	private float distance;

	void Awake(){

		instance = this;
	}
	// Use this for initialization
	void Start () {
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
				
		// Time scale is global and survives scene loads, and pause, ShowWIN and ShowLoose leave it
		// at 0, so it is reset here.
		Time.timeScale = 1f;
		descpannel.SetActive (true);
		for (int i=0; i<Gameplay.Length; i++) {
			Gameplay [i].SetActive (false);
		}
		desc1.SetActive (false);
		desc2.SetActive (false);
		desc3.SetActive (false);
		desc4.SetActive (false);
		endingpoint.SetActive (false);
		VisibleBoddy1.SetActive (false);
		Endingcam.SetActive (false);

		StartCoroutine (TypeText ());
		kill=0;
		endpoint = false;
		enemyKilled.text = kill.ToString (); 


		// Shows the saved cash total; ShowWIN adds to the same key.
		gameplayTxt.text = PlayerPrefs.GetInt ("reward").ToString ();

		// A stored 1 mutes the camera audio and 0 unmutes it, matching the menu's sound buttons;
		// any other value leaves the audio as it is.
		if (PlayerPrefs.GetInt ("sound") == 1) {
			
			cam.GetComponent<AudioSource> ().mute = true;

		} else if (PlayerPrefs.GetInt ("sound") == 0) {
			
			cam.GetComponent<AudioSource> ().mute = false;

		}
		AdsManager.Instance.ShowAppLovinBannerAtTop ();
	}

	// Update is called once per frame
	void Update () {
		
		distance = Vector3.Distance (Player.transform.position, endingpoint.transform.position);
		// Fires within 2 units, and only once the ending point is open. Clearing endpoint first
		// means levelEnd starts once, even though the player stays in range on later frames.
		if (distance < 2f && endpoint) {
			MissionControl.reached=true;
			endpoint = false;
			StartCoroutine (levelEnd ());
		}

		if (Enemyfinish) {

			Enemyfinish = false;
			StartCoroutine (EnemyFinnish ());
		
		}
		if (loose) {
			loose = false;
			StartCoroutine (ShowLoose ());
		}
		if (win) {
			win = false;
			StartCoroutine (ShowWIN ());
		}

		if(ControlFreak2.CF2Input.GetKeyDown(KeyCode.Escape))
		{
			pause();
		}
	}
	IEnumerator TypeText() // for text.
	{
		// Appends one character every 0.08 s of scaled time, so a 50-character story takes 4 s,
		// and typing halts while time scale is 0.
		foreach (char letter in story.ToCharArray()) {

			desc.text += letter;
			yield return new WaitForSeconds (0.08f);
		
		}
	}
	/// <summary>
	/// Ends the intro: hides the description panel and start camera, shows the first briefing and
	/// turns the radar on. The body object is destroyed rather than hidden.
	/// </summary>
	public void  automaticstart()
	{
		descpannel.SetActive (false);
		startCam.SetActive (false);
		desc1.SetActive (true);

		Destroy (VisibleBodyy);
		redar.GetComponent<RadarSystem> ().enabled = true;
	
	}
	public void Enemykilled()
	{
		kill++;
		enemyKilled.text = kill.ToString ();
	}
	IEnumerator EnemyFinnish()
	{

		// After 1 s the end phase opens: the ending point becomes active and endpoint lets Update
		// test the player's distance. desc2 replaces desc3, and the gameplay objects stay hidden
		// until OK2.
		yield return new WaitForSeconds (1);
		endpoint = true;
		endingpoint.SetActive (true);
		desc2.SetActive (true);
		desc3.SetActive (false);
		for (int i = 0; i < Gameplay.Length; i++) {
			Gameplay [i].SetActive (false);
		}
	}
	IEnumerator ShowLoose()
	{
		// The 2 s wait uses scaled time, so pausing during it delays the panel until resume; after
		// it the scene freezes at time scale 0.
		yield return new WaitForSeconds (2);
		Time.timeScale = 0f;
		loosePannel.SetActive (true);

		redar.GetComponent<RadarSystem> ().enabled = false;
		gameplay.SetActive (false);
		desc4.SetActive (false);
		AdsManager.Instance.showApplovinAndUnity ();
	}

	IEnumerator ShowWIN()
	{
		// Unlocks the next level only when this scene is the newest one unlocked, since scene
		// index is the stored level plus one. With leval 2, winning scene 3 raises it to 3;
		// replaying older scenes changes nothing.
		if (Application.loadedLevel == PlayerPrefs.GetInt ("leval") + 1) {
			PlayerPrefs.SetInt ("leval", PlayerPrefs.GetInt ("leval") + 1);
		}
		yield return new WaitForSeconds (2);
		Time.timeScale = 0f;
		winPannel.SetActive (true);

		redar.GetComponent<RadarSystem> ().enabled = false;
		gameplay.SetActive (false);
		desc4.SetActive (false);

		// Cash reward by scene index: 10000 for scene 1, 20000 for 2 to 5, 30000 for 6 to 10, and
		// 50000 for 11 and above; scene 0 gets none. With 40000 saved, winning scene 7 stores
		// 70000.
		if (Application.loadedLevel == 1) {
			PlayerPrefs.SetInt("reward",PlayerPrefs.GetInt("reward")+10000);
		}
		else if (Application.loadedLevel == 2) {
			PlayerPrefs.SetInt("reward",PlayerPrefs.GetInt("reward")+20000);
		}
		else if (Application.loadedLevel == 3) {
			PlayerPrefs.SetInt("reward",PlayerPrefs.GetInt("reward")+20000);
		}
		else if (Application.loadedLevel == 4) {
			PlayerPrefs.SetInt("reward",PlayerPrefs.GetInt("reward")+20000);
		}
		else if (Application.loadedLevel == 5) {
			PlayerPrefs.SetInt("reward",PlayerPrefs.GetInt("reward")+20000);
		}
		else if (Application.loadedLevel == 6) {
			PlayerPrefs.SetInt("reward",PlayerPrefs.GetInt("reward")+30000);
		}
		else if (Application.loadedLevel == 7) {
			PlayerPrefs.SetInt("reward",PlayerPrefs.GetInt("reward")+30000);
		}
		else if (Application.loadedLevel == 8) {
			PlayerPrefs.SetInt("reward",PlayerPrefs.GetInt("reward")+30000);
		}
		else if (Application.loadedLevel == 9) {
			PlayerPrefs.SetInt("reward",PlayerPrefs.GetInt("reward")+30000);
		}
		else if (Application.loadedLevel == 10) {
			PlayerPrefs.SetInt("reward",PlayerPrefs.GetInt("reward")+30000);
		}
		else if (Application.loadedLevel == 11) {
			PlayerPrefs.SetInt("reward",PlayerPrefs.GetInt("reward")+50000);
		}
		else if (Application.loadedLevel == 12) {
			PlayerPrefs.SetInt("reward",PlayerPrefs.GetInt("reward")+50000);
		}
		else if (Application.loadedLevel == 13) {
			PlayerPrefs.SetInt("reward",PlayerPrefs.GetInt("reward")+50000);
		}
		else if (Application.loadedLevel == 14) {
			PlayerPrefs.SetInt("reward",PlayerPrefs.GetInt("reward")+50000);
		}
		else if (Application.loadedLevel >= 15) {
			PlayerPrefs.SetInt("reward",PlayerPrefs.GetInt("reward")+50000);
		}
		totalcash.text = PlayerPrefs.GetInt("reward").ToString();
		AdsManager.Instance.ShowUnityAndApplovin ();
	}
	IEnumerator levelEnd()
	{

		// In scenes 16, 17 and 19 this only hides the gameplay objects. No hacking or celebration
		// flag is set, and the coroutine ends without waiting.
		if (Application.loadedLevel== 16 || Application.loadedLevel == 17 || Application.loadedLevel == 19) { //the palne levels
			for (int i = 0; i < Gameplay.Length; i++) {
				Gameplay [i].SetActive (false);
			}
					} else {
			// After 2 s the players give way to the ending camera and visible body, then the
			// finale is picked by scene. Celebration scenes set the 'celebrate' pref and
			// publicAnimation's flag, and the rest set hacking.hack. Those that also set 'heli'
			// make hacking show the helicopter instead of declaring the win. Scene 0 and scenes
			// above 25 get no finale flag.
			yield return new WaitForSeconds (2);
			for (int i = 0; i < players.Length; i++) {
				players [i].SetActive (false);
			}
			gameplay.SetActive (false);
			desc4.SetActive (false);
			redar.GetComponent<RadarSystem> ().enabled = false;
			Endingcam.SetActive (true);
			endingpoint.SetActive (false);
			VisibleBoddy1.SetActive (true);


			if (Application.loadedLevel == 1) { // celebaration levels
				PlayerPrefs.SetInt ("celebrate", 1);
				publicAnimation.celebaration = true;
			} else if (Application.loadedLevel == 2) { // hacking levels
				hacking.hack = true;
			} else if (Application.loadedLevel == 3) {
				hacking.hack = true;
			} else if (Application.loadedLevel == 4) { // hacking and helicoper levels
				PlayerPrefs.SetInt ("heli", 1);
				hacking.hack = true;
			} else if (Application.loadedLevel == 5) {
				hacking.hack = true;
			} else if (Application.loadedLevel == 6) {
				PlayerPrefs.SetInt ("celebrate", 1);
				publicAnimation.celebaration = true;
			} else if (Application.loadedLevel == 7) {
				hacking.hack = true;
			} else if (Application.loadedLevel == 8) {
				hacking.hack = true;
			} else if (Application.loadedLevel == 9) {
				PlayerPrefs.SetInt ("heli", 1);
				hacking.hack = true;
			} else if (Application.loadedLevel == 10) {
				hacking.hack = true;
			} else if (Application.loadedLevel == 11) {
				PlayerPrefs.SetInt ("celebrate", 1);
				publicAnimation.celebaration = true;
			} else if (Application.loadedLevel == 12) {
				hacking.hack = true;
			} else if (Application.loadedLevel == 13) {
				hacking.hack = true;
			} else if (Application.loadedLevel == 14) {
				PlayerPrefs.SetInt ("heli", 1);
				hacking.hack = true;
			} else if (Application.loadedLevel == 15) {
				hacking.hack = true;
			} else if (Application.loadedLevel == 18) {
				PlayerPrefs.SetInt ("heli", 1);
				hacking.hack = true;
			} else if (Application.loadedLevel == 20) {
				hacking.hack = true;
			} else if (Application.loadedLevel == 21) {
				hacking.hack = true;
			} else if (Application.loadedLevel == 22) {
				PlayerPrefs.SetInt ("heli", 1);
				hacking.hack = true;
			} else if (Application.loadedLevel == 23) {
				hacking.hack = true;
			}else if (Application.loadedLevel == 24) {
				PlayerPrefs.SetInt ("celebrate", 1);
				publicAnimation.celebaration = true;
			} else if (Application.loadedLevel == 25) {
				hacking.hack = true;
			}
		}
	}

	/// <summary>
	/// UI buttons
	/// </summary>

	public void pause()
	{
		// Freezes time, hides the gameplay UI and stops the radar; resume undoes each of these
		// steps.
		Time.timeScale = 0f;
		PausePannel.SetActive (true);
		redar.GetComponent<RadarSystem> ().enabled = false;
		gameplay.SetActive (false);
		AdsManager.Instance.showHeyzapAndApplovin ();
	}
	public void resume()
	{
		Time.timeScale = 1f;
		PausePannel.SetActive (false);
		redar.GetComponent<RadarSystem> ().enabled = true;
		gameplay.SetActive (true);
	}
	public void restart()
	{
		// Reloads the current scene by index, so Start runs again and resets kill, endpoint and
		// time scale.
		Application.LoadLevel (Application.loadedLevel);
	}
	public void home()
	{
		AppLovin.HideAd ();
		Application.LoadLevel ("Main Menu");
	}
	public void next()
	{
		// Sets 'clear' so the menu scene opens straight on level selection when it loads.
		PlayerPrefs.SetInt ("clear", 1);
		AppLovin.HideAd ();
		Application.LoadLevel ("Main Menu");
	}

	public void OK1()
	{
		// First briefing accepted: shows desc3 and activates the gameplay objects that Start hid.
		desc1.SetActive (false);
		desc3.SetActive (true);
		for (int i = 0; i < Gameplay.Length; i++) {
			Gameplay [i].SetActive (true);
		}

	}
	public void OK2()
	{
		// End-phase briefing accepted: shows desc4 and turns back on the gameplay objects that
		// EnemyFinnish hid.
		desc2.SetActive (false);
		desc4.SetActive (true);
		for (int i = 0; i < Gameplay.Length; i++) {
			Gameplay [i].SetActive (true);
		}
	}
	public void smiley()
	{
		AdsManager.Instance.showApplovinAndUnity ();
	}
}
