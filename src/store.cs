/*
 * Runs a gun shop screen. The gun index picks which entry of guns is shown, NEXT and PREVIOUS step
 * that index between 0 and 5 and toggle the arrow buttons at each end, and purchase spends the
 * saved "reward" balance to mark the current gun as owned. Balance and ownership are kept in
 * PlayerPrefs and re-read by Update every frame, so a purchase shows in the cash label and in the
 * owned, price and buy objects on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class store : MonoBehaviour 
{

	public GameObject previous;
	public GameObject next;
	public GameObject[] guns;
	public GameObject p1;
	public GameObject p2;
	public GameObject p3;
	public GameObject p4;
	public GameObject p5;
	public GameObject h1;
	public GameObject h2;
	public GameObject h3;
	public GameObject h4;
	public GameObject h5;
	public GameObject pur1;
	public GameObject pur2;
	public GameObject pur3;
	public GameObject pur4;
	public GameObject pur5;

	/// <summary>
	/// Index of the displayed gun, kept in 0..5 by NEXT and PREVIOUS; index 0 has no purchase
	/// branch, so buying does nothing there.
	/// </summary>
	int gun;
	public Text cash;


	void Start () 
	{
		gun = 0;
		previous.SetActive(false);

		// GetInt returns 0 for a missing key, so the 5000 starting balance is granted only on the
		// first run, after which the flag blocks it.
		if (PlayerPrefs.GetInt("startreward") == 0) 
		{
			PlayerPrefs.SetInt("startreward", 1);
			PlayerPrefs.SetInt("reward", 5000);
		}
	}
	void Update ()
	{
		cash.text = PlayerPrefs.GetInt ("reward").ToString ();

		for(int i = 0; i < guns.Length; i++)
		{
			if(i == gun)
			{
				guns[i].SetActive(true);
			}

			else
			{
				guns[i].SetActive(false);
			}
		}

		// Each flag holds its own slot number (gun2 stores 2), matching what purchase writes; once
		// a gun is owned h is shown and p and pur are hidden, and nothing here turns them back.
		if (PlayerPrefs.GetInt ("gun1") == 1) 
		{
			h1.SetActive (true);
			p1.SetActive (false);
			pur1.SetActive (false); 
		}

		if (PlayerPrefs.GetInt ("gun2") == 2) 
		{
			h2.SetActive (true);
			p2.SetActive (false);
			pur2.SetActive (false); 
		}

		if (PlayerPrefs.GetInt ("gun3") == 3) 
		{
			h3.SetActive (true);
			p3.SetActive (false);
			pur3.SetActive (false); 
		}

		if (PlayerPrefs.GetInt ("gun4") == 4) 
		{
			h4.SetActive (true);
			p4.SetActive (false);
			pur4.SetActive (false); 
		}

		if (PlayerPrefs.GetInt ("gun5") == 5) 
		{
			h5.SetActive (true);
			p5.SetActive (false);
			pur5.SetActive (false); 
		}
	}


	public void NEXT()
	{
			// Stepping onto 5 hides next while keeping previous, and any other forward step leaves
			// both arrows visible.
			if (gun < 5) 
			{
				gun++;

				if (gun == 5) 
				{
					previous.SetActive (true);
					next.SetActive (false);
				} 
				else if (gun >= 0) 
				{
					previous.SetActive (true);
					next.SetActive (true);
				} 
			}
	}


	public void PREVIOUS()
	{
				// Stepping back onto 0 hides previous; any other backward step leaves both arrows
				// visible.
				if (gun > 0) 
				{
					gun--;

					if (gun == 0) 
					{
						previous.SetActive (false);
						next.SetActive (true);
					} 
					else if (gun <= 5) 
					{
						previous.SetActive(true);
						next.SetActive(true);
					} 
				}		

	}


	public void purchase(int price)
	{
		if (gun == 1) 
		{
			// On success the balance drops by the amount written in this branch and gun1 is set to
			// 1, the value Update tests for.
			if(PlayerPrefs.GetInt ("reward") >= price)
			{
				PlayerPrefs.SetInt("reward", (PlayerPrefs.GetInt("reward") - 15000));
				PlayerPrefs.SetInt("gun1", 1);
			}
		}
		else if (gun == 2) 
		{
			if(PlayerPrefs.GetInt ("reward") >= price)
			{
				PlayerPrefs.SetInt("reward", (PlayerPrefs.GetInt("reward") - 30000));
				PlayerPrefs.SetInt("gun2", 2);
			}
		}
		else if (gun == 3) 
		{
			if (PlayerPrefs.GetInt ("reward") >= price) 
			{
				PlayerPrefs.SetInt ("reward", (PlayerPrefs.GetInt ("reward") - 45000));
				PlayerPrefs.SetInt ("gun3", 3);
			}
		}
		else if (gun == 4) 
		{
			if(PlayerPrefs.GetInt ("reward") >= price)
			{
				PlayerPrefs.SetInt("reward", (PlayerPrefs.GetInt("reward") - 70000));
				PlayerPrefs.SetInt("gun4", 4);
			}
		}
		else if (gun == 5) 
		{
			if(PlayerPrefs.GetInt ("reward") >= price)
			{
				PlayerPrefs.SetInt("reward", (PlayerPrefs.GetInt("reward") - 90000));
				PlayerPrefs.SetInt("gun5", 5);
			}
		}

	}

}
