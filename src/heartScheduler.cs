/*
 * Shows how long ago the app was installed, using the date stored under PlayerPrefs
 * "dateInstaled". Start computes eleven bar fractions, each the elapsed time over a fixed span,
 * and one circle fraction. The circle value goes to percentajeNumber and to the circle's
 * startProgress receiver. Start is a coroutine, so it can wait delta seconds between sending
 * startProgress to each of the eleven bars.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class heartScheduler : MonoBehaviour {

	public GameObject progress1;
	public GameObject progress2;
	public GameObject progress3;
	public GameObject progress4;
	public GameObject progress5;
	public GameObject progress6;
	public GameObject progress7;
	public GameObject progress8;
	public GameObject progress9;
	public GameObject progress10;
	public GameObject progress11;
	public GameObject progressCircle;
	public percentajeNumber percentaje;
	private float delta;

	public heartScheduler()
	{
		// Pause in seconds between one bar starting and the next.
		delta = 0.3f;
	}

	public virtual IEnumerator Start () {

		DateTime today = DateTime.Now;
		DateTime startDate_ini = Convert.ToDateTime(PlayerPrefs.GetString("dateInstaled"));
		TimeSpan elapsed = today.Subtract(startDate_ini);	

		Debug.Log(elapsed.TotalHours);

		// The first bar is minutes over 20, and the rest are rounded hours over growing spans from
		// 8 up to 43200. Results are not clamped: at 36 hours, bar 3 gets 36/24 = 1.5 and bar 4
		// gets 0.75.
		float percentaje1 = Mathf.Round((float)elapsed.TotalMinutes)/20;
		float percentaje2 = Mathf.Round((float)elapsed.TotalHours)/8;
		float percentaje3 = Mathf.Round((float)elapsed.TotalHours)/24;
		float percentaje4 = Mathf.Round((float)elapsed.TotalHours)/48;
		float percentaje5 = Mathf.Round((float)elapsed.TotalHours)/72;
		float percentaje6 = Mathf.Round((float)elapsed.TotalHours)/336;
		float percentaje7 = Mathf.Round((float)elapsed.TotalHours)/720;
		float percentaje8 = Mathf.Round((float)elapsed.TotalHours)/2160;
		float percentaje9 = Mathf.Round((float)elapsed.TotalHours)/4320;
		float percentaje10 = Mathf.Round((float)elapsed.TotalHours)/8640;
		float percentaje11 = Mathf.Round((float)elapsed.TotalHours)/43200;
		float percentajeCircle;
		// The first 90 days fill half the circle and the next 270 days fill the other half. For
		// example, 180 days gives 90/270*0.5+0.5 = 0.667.
		if (elapsed.TotalDays < 90)
		{ 
			percentajeCircle = (float)(elapsed.TotalDays/90 * 0.5f);
		}
		else
		{
			double days = elapsed.TotalDays - 90;
			Debug.Log("days"+days +" total"+elapsed.TotalDays);
			percentajeCircle = (float)(days/270 * 0.5f + 0.5f);
		}
		// The circle always starts at least 0.1 full, so 0 days shows 0.1 and 180 days shows
		// 0.767, capped at 1.
		percentajeCircle = percentajeCircle + 0.1f;
		if (percentajeCircle > 1){
			percentajeCircle = 1;
		}
		// The same 0-1 fraction drives the percentage text, which scales it to 0-100.
		percentaje.increment(percentajeCircle);
		progressCircle.SendMessage("startProgress",percentajeCircle);
		progress1.SendMessage("startProgress",percentaje1);
		yield return new WaitForSeconds(delta);
		progress2.SendMessage("startProgress",percentaje2);
		yield return new WaitForSeconds(delta);
		progress3.SendMessage("startProgress",percentaje3);
		yield return new WaitForSeconds(delta);
		progress4.SendMessage("startProgress",percentaje4);
		yield return new WaitForSeconds(delta);
		progress5.SendMessage("startProgress",percentaje5);
		yield return new WaitForSeconds(delta);
		progress6.SendMessage("startProgress",percentaje6);
		yield return new WaitForSeconds(delta);
		progress7.SendMessage("startProgress",percentaje7);
		yield return new WaitForSeconds(delta);
		progress8.SendMessage("startProgress",percentaje8);
		yield return new WaitForSeconds(delta);
		progress9.SendMessage("startProgress",percentaje9);
		yield return new WaitForSeconds(delta);
		progress10.SendMessage("startProgress",percentaje10);
		yield return new WaitForSeconds(delta);
		progress11.SendMessage("startProgress",percentaje11);
	}

	public virtual void Update () {

	}
}
