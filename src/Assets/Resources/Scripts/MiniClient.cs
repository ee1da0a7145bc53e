/*
 * Runs a timed clicking minigame. GameStart plays a three-step countdown, one second apart, and
 * then sets Play. While Play is set, Update drains limit_time and drives the slider until End
 * stops play and saves the best score under a PlayerPrefs key. GetClick fills a ten-click gauge
 * and adds one point each time it fills.
 */
using UnityEngine;
using System.Collections;

public class MiniClient : MonoBehaviour {
	public bool Play;
	public bool Ending;

	public UISlider time_slider;
	public UILabel time_label;
	public float limit_time_max = 30.0f;
	public float limit_time = 30.0f;

	public int final_score;
	public int click_count;

	public UISlider gage;
	public UILabel score_label;
	public GameObject Flash;
	public GameObject[] Time_Count;

	public UILabel final_score_label;
	public UILabel best_score_label;
	public void GameStart()
	{
		Play = false;
		StartCoroutine("CountAndStart");
	}

	public IEnumerator CountAndStart()
	{
		// Each countdown object is switched off and then on, so it is enabled again even if an
		// earlier run left it active. Time_Count needs at least four entries.
		Time_Count[3].SetActive(false);
		Time_Count[3].SetActive(true);
		yield return new WaitForSeconds(1);
		Time_Count[2].SetActive(false);
		Time_Count[2].SetActive(true);
		yield return new WaitForSeconds(1);
		Time_Count[1].SetActive(false);
		Time_Count[1].SetActive(true);
		yield return new WaitForSeconds(1);
		Time_Count[0].SetActive(false);
		Time_Count[0].SetActive(true);

		Play = true;
	}

	public void Update()
	{
		if(Play)
		{
			limit_time -= Time.deltaTime;
			// The slider falls from 1 to 0; for example, 15 of 30 seconds left gives 0.5.
			time_slider.value = limit_time/limit_time_max;
			
			if(limit_time <= 0)
			{
				// End clears Play, so it runs only once per countdown.
				End();
			}
		}
	}

	public void End()
	{
		Play = false;
		Ending = true;
		// GetInt returns 0 for a missing key, so the first positive score is saved.
		if(PlayerPrefs.GetInt ("Minigame_001") < final_score)
			PlayerPrefs.SetInt ("Minigame_001", final_score);
		final_score_label.text = string.Format("{0:N0}", final_score);
		best_score_label.text = string.Format("{0:N0}", PlayerPrefs.GetInt("Minigame_001"));
	}

	public void FinalCount()
	{
	}
	public void GetClick()
	{
		click_count ++;
		// For example, seven clicks show 0.7; the tenth click shows 1 and then resets the count.
		gage.value = click_count/10f;
		
		if(click_count >= 10)
		{
			click_count = 0;
			Flash.SetActive(false);
			Flash.SetActive(true);
			final_score ++;
			score_label.text = string.Format("{0:N0}", final_score);
		}
	}
}
