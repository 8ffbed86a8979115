/*
 * Returns from a video scene to the level saved in PlayerPrefs once Escape is pressed or a
 * duration in seconds chosen for the stored video has elapsed. Start records the start time and
 * picks that duration from the video key, keeping 31 when no case matches.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class videoScheduler : MonoBehaviour {
	private float timerVideo = 31;
	private float time;
	private string level;
	// Use this for initialization
	public IEnumerator Start () {
		time = Time.time;
		string video = PlayerPrefs.GetString("video");
		if(video.Equals("anclaje")){
			timerVideo=49;
		}else if (video.Equals ("relax")) {
			timerVideo=31;
		}else if (video.Equals ("entrevista")) {
			timerVideo=214;
		}else if (video.Contains ("tips")) {
			timerVideo=50;
		}else if (video.Contains("comida1")) {
			timerVideo=64;
		}else if (video.Contains("comida2")) {
			timerVideo=63;
		}else if (video.Contains("comida3")) {
			timerVideo=104;
		}else if (video.Contains("comida4")) {
			timerVideo=53;
		}else if (video.Contains("comida5")) {
			timerVideo=77;
		}else if (video.Contains("comida6")) {
			timerVideo=64;
		}else if (video.Contains("comida7")) {
			timerVideo=150;
		}else if (video.Contains("comida8")) {
			timerVideo=135;
		}
		Debug.Log ("timerVideo" + timerVideo);
		level = PlayerPrefs.GetString ("levelToBack");
		yield return new WaitForSeconds(5);
	}

	// Update is called once per frame
	public void Update () {
		// Elapsed time is measured from the time recorded in Start; on exit backfromApp is set and
		// levelToBack reset to mainMenu before the saved level loads.
		if (Input.GetKeyDown (KeyCode.Escape) || (Time.time - time) > timerVideo) {
			PlayerPrefs.SetInt("backfromApp",1);
			PlayerPrefs.SetString("levelToBack","mainMenu");
			Application.LoadLevel (level);
		}
	}
}
