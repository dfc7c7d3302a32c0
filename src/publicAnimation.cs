/*
 * Runs the celebration finale. Start resets both flags and plays idle. Once the 'celebrate' pref
 * is 1 and the static flag is set, as levelEnd does, Update plays 'celebration3' and sets
 * GameManager.win 3 s later.
 */
using UnityEngine;
using UnityEngine.UI;

public class publicAnimation : MonoBehaviour {
	public static publicAnimation Instance;

	private Animation anim;
	public static bool celebaration;
	// Use this for initialization
	void Awake () {

		Instance = this;
	}
	void Start () {
		celebaration = false;
		PlayerPrefs.SetInt ("celebrate", 0);
		anim = gameObject.GetComponent<Animation> ();

		anim.CrossFade ("idle");

	}

	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt ("celebrate") == 1 && celebaration) {
			celebaration = false;
			animm ();
			Invoke ("win", 3f);
		}
	}

	public void animm()
	{
				anim=gameObject.GetComponent<Animation>();
				anim.CrossFade("celebration3");
	
	}
	void win()
	{
		GameManager.win = true;
	}
}
