/*
 * Runs the level selection menu. Start hides the lock of every level up to the stored unlocked
 * index, and start loads a level's scene unless its lock is showing. NEXT and PREVIOUS page
 * through the levels, which Update displays.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelsSelection : MonoBehaviour {

	public GameObject[] locks;
	public GameObject loadingPannel;
	public GameObject previous;
	public GameObject next;

	public GameObject[] levels;
	int unlocked;
	int lvl;
	// Use this for initialization
	void Start () {
		lvl = 0;
		previous.SetActive (false);
		// With 'leval' at 0 only lock 0 is hidden, so the first level is open.
		unlocked = PlayerPrefs.GetInt ("leval");

		for (int i = 0; i <= unlocked && i < locks.Length; i++) {
			locks [i].SetActive (false);
		}

		loadingPannel.SetActive (false);
	}
	
	public void start(int level)
	{	
		if(locks[level].activeInHierarchy)
			return;

		loadingPannel.SetActive (true);
		// Button index 0 loads scene 1; ShowWIN in GameManager relies on the same offset when
		// unlocking.
		Application.LoadLevel (level + 1);
		AdsManager.Instance.hideBanner ();
	}

	public void NEXT()
	{
		// The page index stays within 0 to 29. Update shows only levels[lvl], so pages at or past
		// levels.Length show nothing.
		if (lvl < 29) {
			lvl++;
			if (lvl == 29) {					//just for visual effect. next left and vise versa.
				previous.SetActive (true);
				next.SetActive (false);
			} else if (lvl >= 0) {
				previous.SetActive (true);
				next.SetActive (true);
			}
		}
	}

	public void PREVIOUS()
	{
		if (lvl > 0) {
			lvl--;
			if (lvl == 0) {
				previous.SetActive (false);
				next.SetActive (true);
			} else if (lvl <= 29) {
				previous.SetActive (true);
				next.SetActive (true);
			}
		}
	}

	void Update(){
		for (int i = 0; i < levels.Length; i++) {
			if (i == lvl) {

				levels [i].SetActive (true);

			} else {

				levels [i].SetActive (false);

			}	

		}
	}

}
