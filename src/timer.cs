/*
 * Counts down a time limit for each level and shows it as minutes and seconds, setting
 * GameManager.loose when it runs out. Start chooses the limit from the loaded scene's build index.
 * Update subtracts frame time only while Time.timeScale is exactly 1, so a paused game stops the
 * clock.
 */
using UnityEngine;
using UnityEngine.UI;

public class timer : MonoBehaviour 
{
	public Text minutes;
	public Text seconds;
	/// <summary>
	/// Remaining seconds; a scene index not listed in Start leaves it at 0, so the first running
	/// frame already ends the level.
	/// </summary>
	private float time;
	public float Timer
	{
		set 
		{
			time = value;
		}
		get
		{
			return time;
		}
	}
	/// <summary>
	/// Static, so every timer instance shares them; they hold the last shown minutes and seconds.
	/// </summary>
	private static float mint;
	private static float sec;

	void Start () 
	{
		if(Application.loadedLevel == 1)
		{
			Timer = 300f;
		}
		
		if(Application.loadedLevel == 2)
		{
			Timer = 360f;
		}
		
		if(Application.loadedLevel == 3)
		{
			Timer = 360f;
		}
		
		if(Application.loadedLevel == 4)
		{
			Timer = 360f;
		}
		
		if(Application.loadedLevel == 5)
		{
			Timer = 360f;
		}
		
		if(Application.loadedLevel == 6)
		{
			Timer = 480f;
		}
		
		if(Application.loadedLevel == 7)
		{
			Timer = 480f;
		}
		
		if(Application.loadedLevel == 8)
		{
			Timer = 480f;
		}
		
		if(Application.loadedLevel == 9)
		{
			Timer = 480f;
		}
		
		if(Application.loadedLevel == 10)
		{
			Timer = 480f;
		}
		
		if(Application.loadedLevel == 11)
		{
			Timer = 540f;
		}
		
		if(Application.loadedLevel == 12)
		{
			Timer = 540f;
		}
		
		if(Application.loadedLevel == 13)
		{
			Timer = 540f;
		}
		
		if(Application.loadedLevel == 14)
		{
			Timer = 540f;
		}
		
		if(Application.loadedLevel == 15)
		{
			Timer = 480f;
		}
		
		if(Application.loadedLevel == 16)
		{
			Timer = 500f;
		}
		
		if(Application.loadedLevel == 17)
		{
			Timer = 530f;
		}
		
		if(Application.loadedLevel == 18)
		{
			Timer = 540f;
		}
		
		if(Application.loadedLevel == 19)
		{
			Timer = 560f;
		}
		
		if(Application.loadedLevel == 20)
		{
			Timer = 600f;
		}
		
		if(Application.loadedLevel == 21)
		{
			Timer = 610f;
		}
		
		if(Application.loadedLevel == 22)
		{
			Timer = 610f;
		}
		
		if(Application.loadedLevel == 23)
		{
			Timer = 610f;
		}
		
		if(Application.loadedLevel == 24)
		{
			Timer = 610f;
		}
		
		if(Application.loadedLevel == 25)
		{
			Timer = 610f;
		}
		
		mint = 0;
		sec = 0;
	}
	
	void Update ()
	{
		if (Time.timeScale == 1) 
		{
			Timer -= Time.deltaTime;

			if (Timer > 0) 
			{
				// With 125.4 seconds left, minutes shows "02:" and seconds shows "05"; the colon
				// is a literal in the format string.
				minutes.text = Mathf.Floor (Timer / 60).ToString ("00:");
				seconds.text = Mathf.Floor (Timer % 60).ToString ("00");
				mint = Mathf.Floor (Timer / 60);
				sec = Mathf.Floor (Timer % 60);
			}


			// Once the time is gone the labels stop changing and keep their last values, and the
			// flag is set again on every running frame.
			if (Timer <= 0) 
			{
				GameManager.loose = true;
			}
		}
	}
}
