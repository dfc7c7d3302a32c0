/*
 * Plays the cutscene before the first level: types the story into the panel, then loads 'Level
 * One' when startLevel is pressed or when the delay scheduled from Update runs out.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class cutOne : MonoBehaviour {

	// for text.
	public GameObject descpannel;
	public Text desc;
	public string story;


	// Use this for initialization
	void Start () {
		Time.timeScale = 1f;
		descpannel.SetActive (true);
		StartCoroutine (TypeText ());
	}
	
	// Update is called once per frame
	void Update () {
		// Scheduled every frame; the first of these calls fires 30 s of scaled time after the
		// first frame.
		Invoke ("automaticstart", 30);
		
	}
	IEnumerator TypeText()
	{
		foreach (char letter in story.ToCharArray()) {
			
			desc.text += letter;
			yield return new WaitForSeconds (0.08f);

		}
	}
	void  automaticstart()
	{
		descpannel.SetActive (false);
		Application.LoadLevel ("Level One");

	}
	public void startLevel(){
		descpannel.SetActive (false);
		Application.LoadLevel ("Level One");
	}
}
