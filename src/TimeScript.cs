/*
 * Counts TimerVal down by one each second and shows it in TimerText, either as a plain number or
 * as minutes and seconds. A second loop checks every half second whether the value has reached
 * exactly zero and, if so, calls the level-fail dialog. Both loops start themselves again at the
 * end of each pass, so they run until the object is disabled or re-enabled.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TimeScript : MonoBehaviour
{
	float minutes;
	float seconds;

	public Text TimerText;
	public float TimerVal;

	public bool mm_ss;
	public bool Stop;
	public bool initalized;
	float val = 1f;

	void Start()
	{
		val = 1f / TimerVal;
		TimerText.text = TimerVal.ToString();


	}

	/// <summary>
	/// Each enable stops the loops of an earlier enable and starts a new pair.
	/// </summary>
	void OnEnable()
	{
		StopAllCoroutines();
		StartCoroutine(TimeCounter());

		StartCoroutine (delayedLevelFail ());
	}

	//added to start with a delay
	IEnumerator TimerStart()
	{
		yield return new WaitForSeconds(3);
		StartCoroutine(TimeCounter());
	}

	IEnumerator TimeCounter()
	{

		yield return new WaitForSeconds(1);

		if (!Stop)
		{
			TimerVal = TimerVal - 1;
		}

		if (mm_ss)
		{
			// With TimerVal 125, minutes is 2 and seconds is 5, shown as "02:05".
			minutes = Mathf.Floor(TimerVal / 60);
			seconds = TimerVal % 60;

			if (!Stop)
			{
				TimerText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
			}
		} 
		else
		{
			if (!Stop)
			{
				TimerText.text = TimerVal.ToString();
			}
		}

		// Below 30 the text turns red and its Animation is enabled. Stop freezes the count and the
		// text, but not this check.
		if (TimerVal < 30)
		{
			TimerText.color = Color.red;
			if (!TimerText.gameObject.GetComponent<Animation>().enabled)
			{
				TimerText.gameObject.GetComponent<Animation>().enabled = true;
			}
		}

		StartCoroutine(TimeCounter());
	}

	IEnumerator delayedLevelFail()
	{
		yield return new WaitForSeconds (0.5f);

		if (TimerVal == 0) 
		{
			Gameplay_Script_Handler.gsh.level_fail_dailoug ();
		}

		StartCoroutine (delayedLevelFail ());        
	}


}
