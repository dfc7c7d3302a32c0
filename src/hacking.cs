/*
 * Runs the hacking finale. When GameManager.levelEnd sets the static hack flag, Update clears it,
 * shows the panel, types hackdata and calls win 6 s later. win then either resets the 'heli' pref
 * and swaps cam2 for the helicopter, or sets GameManager.win.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class hacking : MonoBehaviour {

	public static hacking Instance;
	public static bool hack;
	public string hackdata;
	public GameObject hackingPannel;
	public GameObject heli;
	public GameObject cam2;
	public Text hackingTxt;
	// Use this for initialization
	void Awake () {

		Instance = this;
	}
	void Start () {
		// Static, so it is cleared here in case it kept a value from a previous scene.
		hack = false;
		hackingPannel.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		if (hack) {
			hack = false;
			hackingPannel.SetActive (true);
			StartCoroutine (typetext ());
			Invoke ("win", 6f);

		}
	}

	IEnumerator typetext()
	{
		foreach (char letter in hackdata.ToCharArray()) {

			hackingTxt.text += letter;
			yield return new WaitForSeconds (0.08f);

		}
	}
	void win()
	{
		hackingPannel.SetActive (false);
		if (PlayerPrefs.GetInt ("heli") == 1) {
			PlayerPrefs.SetInt ("heli", 0);
			cam2.SetActive (false);
			heli.SetActive (true);

		} else {
			GameManager.win = true;
		}
	}

}
