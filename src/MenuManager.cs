/*
 * Runs the main menu. Start shows the main panel and sets the sound buttons and camera mute from
 * the 'sound' pref. The buttons switch between the main, store, levels and exit panels, and each
 * switch also calls the ads manager. Update polls PlayerPrefs every frame: 'clear', set by
 * GameManager.next, jumps to level selection, and 'Reward' carries a one-shot video result code.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {

	public GameObject main;
	public GameObject Store;
	public GameObject levels;
	public GameObject exit;

	public GameObject S_on;
	public GameObject S_off;
	public GameObject cam;

	public GameObject adspannel;
	public Text adstext;

	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Time scale is global and a mission can leave it at 0, so the menu resets it.
		Time.timeScale = 1;
		
		main.SetActive (true);
		Store.SetActive (false);
		levels.SetActive (false);
		exit.SetActive (false);

		if (PlayerPrefs.GetInt ("sound") == 1) {
			S_on.SetActive (false);
			S_off.SetActive (true);
			cam.GetComponent<AudioSource> ().mute = true;
		} else if (PlayerPrefs.GetInt ("sound") == 0) {
			S_off.SetActive (false);
			S_on.SetActive (true);

			cam.GetComponent<AudioSource> ().mute = false;
		}
		AdsManager.Instance.showBanner();
	}
	void Update()
	{
		if (PlayerPrefs.GetInt ("clear") == 1) {
			// Cleared before StorePlay, so the jump to level selection happens once per return
			// from a mission.
			PlayerPrefs.SetInt ("clear", 0);
			StorePlay ();
		}
		
		#region backbutton for menu
		if(Input.GetKeyDown("escape"))
		{
			// Panels are checked in order and only the first active one is handled, so one back
			// press closes one panel; on the main panel it opens the exit prompt.
			if (main.activeInHierarchy) {
				
				Exit ();

			} else if (exit.activeInHierarchy) {

				no ();	

			} else if (Store.activeInHierarchy ) {
				Storeback ();
			} else if (levels.activeInHierarchy ) {
				levelback ();
			}


		}

		// Codes 1, 2 and 3 each show one message and reset 'Reward' to 0 so it shows once; only
		// code 1 adds 5000 to the cash total.
		if (PlayerPrefs.GetInt ("Reward") == 1) {
			PlayerPrefs.SetInt ("Reward", 0);
			adspannel.SetActive (true);
			PlayerPrefs.SetInt ("reward", PlayerPrefs.GetInt ("reward") + 5000);
			adstext.text = "Video is Watched Successfully! 5000$ cash is rewarded!";
		}//if reward is ture
		if (PlayerPrefs.GetInt ("Reward") == 2) {
			PlayerPrefs.SetInt ("Reward", 0);
			adspannel.SetActive (true);
			adstext.text = "You didn't watch the Complete Video. No Award is Rewarded.";
		}//if reward is false
		if (PlayerPrefs.GetInt ("Reward") == 3) {
			PlayerPrefs.SetInt ("Reward", 0);
			adspannel.SetActive (true);
			adstext.text = "No Video is available yet. Try Again Later.";
		}//if reward is false

		#endregion
	}

	public void play()
	{
		main.SetActive (false);
		Store.SetActive (true);
		AdsManager.Instance.ShowInterstitail ();
	
	}
	public void StorePlay()
	{
		main.SetActive (false);
		Store.SetActive (false);
		levels.SetActive (true);
		AdsManager.Instance.showApplovinAndUnity ();

	}

	public void Storeback()
	{
		Store.SetActive (false);
		main.SetActive (true);	
		AdsManager.Instance.ShowInterstitail ();
	}
	public void levelstore()
	{
		levels.SetActive (false);
		Store.SetActive (true);	
		AdsManager.Instance.ShowUnityAndApplovin ();
	}
	public void levelback()
	{
		levels.SetActive (false);
		main.SetActive (true);
		AdsManager.Instance.ShowInterstitail ();
	}
	public void Exit()
	{
		main.SetActive (false);
		exit.SetActive (true);	
		AdsManager.Instance.showHeyzapAndApplovin ();
	}
	public void no()
	{
		exit.SetActive (false);
		main.SetActive (true);	
		AdsManager.Instance.ShowInterstitail ();
	}
	public void yes()
	{
		// Application.Quit has no effect in the editor.
		Application.Quit ();

	}
	public void smiley()
	{
		AdsManager.Instance.showApplovinAndUnity ();
	}

	public void soundOn()
	{
		// Mutes the camera and stores 1, the value this Start and GameManager treat as muted;
		// soundOff stores 0 and unmutes.
		S_on.SetActive (false);
		S_off.SetActive (true);
		cam.GetComponent<AudioSource> ().mute = true;
		PlayerPrefs.SetInt ("sound", 1);
	}
	public void soundOff()
	{
		S_on.SetActive (true);
		S_off.SetActive (false);
		cam.GetComponent<AudioSource> ().mute = false;
		PlayerPrefs.SetInt ("sound", 0);
	}

	public void rate()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.actiongame");
	}
	public void more()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void ShowRewardedVide()
	{
		AdsManager.Instance.ShowRewardedUnityADS ();
	}

	public void adcross() {
		adspannel.SetActive (false);
	}
}
