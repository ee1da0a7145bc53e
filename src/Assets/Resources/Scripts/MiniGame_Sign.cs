/*
 * Runs a timed minigame in which the person at the front of a queue decides what each input is
 * worth. A three-second countdown coroutine sets Play. Update then drains limit_time every frame
 * and reads Space and Up-arrow, while OnRelease and OnFlick take the same actions from touch
 * messages sent by name. A press on a Normal front person scores and a press on any other type
 * costs a point; an up flick or Up-arrow scores only on an Up person. Each point rotates SP so the
 * front person goes to the back, and End stores the best score in PlayerPrefs when time runs out.
 */
using UnityEngine;
using System.Collections;

public class MiniGame_Sign : MonoBehaviour {
	public bool Play;
	public bool Ending;

	public UISlider time_slider;
	public UILabel time_label;
	public float limit_time_max = 10.0f;
	public float limit_time = 10.0f;



	public int final_score;
	public int click_count;

	public UISlider gage;
	public UILabel click_label;
	public UILabel score_label;
	public GameObject Flash;
	public GameObject[] Time_Count;

	public UILabel final_score_label;
	public UILabel best_score_label;

	public Sign_People[] SP;
	/// <summary>
	/// Queue slot positions copied from SP in Start; index 0 is the judged front slot and the last
	/// index is the back. Start loops over this array's length, so SP needs at least as many
	/// entries.
	/// </summary>
	public Vector3[] First_Position;
	public GameObject Chat;
	public UILabel chat_label;

	public GameObject warning_chat_obj;
	public UILabel warning_chat;

	public GameObject warning;
	public GameObject warning_sign;

	public Animator Player_anim;

	public GameObject finalScreen;
	public GameObject newRecord;

	public GameObject CrystalReplay_btn;
	public GameObject AD_Replay_btn;


	/// <summary>
	/// Holds the front person while PersonChange shifts the array forward.
	/// </summary>
	Sign_People Imsi_SP;
	/// <summary>
	/// Set by either replay method; once true, End hides both replay buttons.
	/// </summary>
	public bool Replaying;
	public void Start()
	{
		for (int i=0; i<First_Position.Length; i++)
		{
			First_Position[i] = (SP[i].transform.position);
		}
		GameStart ();
	}

	public void GameStart()
	{
		score_label.gameObject.SetActive (false);
		// Slider shows the remaining fraction, e.g. 7.5 of 10 seconds gives 0.75.
		time_slider.value = limit_time/limit_time_max;
		time_label.text = string.Format("{0:N2}", limit_time)+Localization.Get("Sec");
		// Input stays ignored until CountAndStart sets Play three seconds later.
		Play = false;
		gameObject.SetActive (true);
		StartCoroutine("CountAndStart");
	}

	public IEnumerator CountAndStart()
	{
		// Turning each object off and on again re-triggers its enable, so the step replays even if
		// it is still active from an earlier run.
		Time_Count[3].SetActive(false);
		Time_Count[3].SetActive(true);
		SoundManager.me.Pop ();
		yield return new WaitForSeconds(1);
		SoundManager.me.Pop ();
		Time_Count[2].SetActive(false);
		Time_Count[2].SetActive(true);
		yield return new WaitForSeconds(1);
		SoundManager.me.Pop ();
		Time_Count[1].SetActive(false);
		Time_Count[1].SetActive(true);
		yield return new WaitForSeconds(1);
		SoundManager.me.Congretu ();
		Time_Count[0].SetActive(false);
		Time_Count[0].SetActive(true);
		score_label.gameObject.SetActive (true);
		Flash.SetActive(false);
		Flash.SetActive(true);
		Play = true;
	}

	public void Update()
	{
		if(Play)
		{
			limit_time -= Time.deltaTime;
			// Clamped so the label never shows negative time; End then runs on that same frame.
			if(limit_time < 0)
			{
				limit_time = 0;
			}
			time_slider.value = limit_time/limit_time_max;
			time_label.text = string.Format("{0:N2}", limit_time)+Localization.Get("Sec");
			if(limit_time <= 0)
			{
				End();
				// Returning here stops input from being read on the frame the game ends.
				return;
			}

			// Space is checked first, so an Up-arrow pressed on the same frame is ignored.
			if(Input.GetKeyDown (KeyCode.Space))
				GetClick();
			else if(Input.GetKeyDown (KeyCode.UpArrow) && SP[0].PT == PersonType.Up)
			{
				SoundManager.me.Congretu ();
				GetPoint();
			}
		}
	}
	public void End()
	{
		SoundManager.me.EventOpen (0);
		Play = false;
		Debug.Log ("Over");

		// GetInt gives 0 for a missing key, so any positive first score counts as a record.
		if(PlayerPrefs.GetInt ("Minigame_000") < final_score)
		{
			PlayerPrefs.SetInt ("Minigame_000", final_score);
			newRecord.SetActive (true);
		}
		else
			newRecord.SetActive (false);
		if(Replaying == false)
		{
			CrystalReplay_btn.SetActive (true);
			if(VideoAD.me.isPossible())
				AD_Replay_btn.SetActive (true);
			else
				AD_Replay_btn.SetActive (false);
		}
		else
		{
			CrystalReplay_btn.SetActive (false);
			AD_Replay_btn.SetActive (false);
		}
		finalScreen.SetActive (true);
		final_score_label.text = string.Format("{0:N0}", final_score);
		best_score_label.text = string.Format("{0:N0}", PlayerPrefs.GetInt("Minigame_000"));
	}

	/// <summary>
	/// Does nothing; a touch counts only when released, through OnRelease.
	/// </summary>
	public void OnTap()
	{
		if(Play)
		{
		}
	}
	public void OnRelease()
	{
		if(Play)
		{
			Debug.Log ("R");
			GetClick();
		}
	}
	public void OnFlick(string direction)
	{
		if(Play)
		{
			switch (direction)
			{
			case "Up":
				Debug.Log ("Up");
				GettingUp();
				break;
			}
		}
	}
	/// <summary>
	/// A flick on a non-Up person has no penalty; only presses can lose points.
	/// </summary>
	public void GettingUp()
	{
		if(SP[0].PT == PersonType.Up)
		{
			SoundManager.me.Congretu ();
			GetPoint();
		}
	}
	public void GetClick()
	{
		if(SP[0].PT == PersonType.Normal)
		{
			GetPoint();
		}
		else
		{
			LossPoint();
		}
	}
	public void GetPoint()
	{
		SoundManager.me.Click ();
		SoundManager.me.GetCoin ();
		MakeLike ();
		Chat.SetActive (false);
		// Random.Range with ints excludes the max, so keys 000 to 009 are picked.
		chat_label.text = Localization.Get("Minigame_A_scripts_"+string.Format ("{0:000}", Random.Range (0, 10)));
		Chat.SetActive (true);

		final_score ++;
		score_label.text = string.Format("{0:N0}", final_score);
		score_label.gameObject.SetActive (false);
		score_label.gameObject.SetActive (true);

		// Only scoring advances the queue; a lost point keeps the same person in front.
		PersonChange ();
	}
	public void LossPoint()
	{
		CameraShake ();
		Flash.SetActive (false);
		Flash.SetActive (true);
		SoundManager.me.Click ();
		SoundManager.me.Fail ();
		warning.SetActive(false);
		warning.SetActive(true);
		warning_sign.SetActive(false);
		warning_sign.SetActive(true);

		warning_chat_obj.SetActive (false);
		// Picks one of keys 000 to 004.
		warning_chat.text = Localization.Get("Minigame_A_scripts_B_"+string.Format ("{0:000}", Random.Range (0, 5)));
		warning_chat_obj.SetActive (true);
		// Score is not floored and can go negative.
		final_score --;
		score_label.text = string.Format("{0:N0}", final_score);
		score_label.gameObject.SetActive (false);
		score_label.gameObject.SetActive (true);
	}

	/// <summary>
	/// With people A, B, C: A jumps to the back slot and changes its visual, B and C snap to their
	/// own slots and slide to slots 0 and 1, and the array becomes B, C, A.
	/// </summary>
	public void PersonChange()
	{
		warning_chat_obj.SetActive (false);
		warning_sign.SetActive (false);
		SP [0].transform.position = First_Position [First_Position.Length - 1];
		Imsi_SP = SP [0];
		Imsi_SP.Visual_Change ();
		for (int i=1; i<SP.Length; i++)
		{
			// Stopping every running tween first stops an unfinished slide from the previous
			// change from fighting the snap and new tween below.
			iTween.Stop();
			SP[i].transform.position = First_Position[i];
		}

		for (int i=1; i<SP.Length; i++)
		{
			iTween.MoveTo(SP[i].gameObject, First_Position[i-1], 0.5f);
			SP[i-1] = SP[i];
		}

		SP [SP.Length - 1] = Imsi_SP;

		// A new Up person at the front triggers the warning, sound and camera shake at once.
		if (SP [0].PT == PersonType.Up) {
			SoundManager.me.Warning ();
			warning_chat_obj.SetActive (false);
			warning_chat.text = Localization.Get("Minigame_A_scripts_B_"+string.Format ("{0:000}", Random.Range (0, 5)));
			warning_chat_obj.SetActive (true);
			SP [0].warning.SetActive (false);
			warning.SetActive (false);
			warning.SetActive (true);
			warning_sign.SetActive (false);
			warning_sign.SetActive (true);
			Chat.SetActive (false);
			CameraShake ();
		}
	}

	/// <summary>
	/// Restores the full 10 seconds; final_score is not reset, so the new run adds to the old
	/// score.
	/// </summary>
	public void ReplayByCrystal()
	{
		Replaying = true;
		limit_time = 10.0f;

		limit_time_max = 10.0f;
		time_slider.value = limit_time/limit_time_max;
		time_label.text = string.Format("{0:N2}", limit_time)+Localization.Get("Sec");

		finalScreen.SetActive (false);
		GameStart ();
	}
	/// <summary>
	/// After a timeout limit_time is 0, so it becomes 5 and, with the max also 5, the slider starts
	/// full.
	/// </summary>
	public void ReplayByAD()
	{
		Replaying = true;
		limit_time += 5.0f;

		limit_time_max = 5.0f;
		time_slider.value = limit_time/limit_time_max;
		time_label.text = string.Format("{0:N2}", limit_time)+Localization.Get("Sec");

		finalScreen.SetActive (false);
		GameStart ();
	}
	public void Replay()
	{
		// Reloading the scene resets every field to its scene values, including Replaying.
		Application.LoadLevel("Minigame_1");
	}
	public void RealEnd()
	{
	}

	/// <summary>
	/// Reuses the shared GameData likes pool round-robin, wrapping the static index to 0 at the end
	/// of the array.
	/// </summary>
	public void MakeLike()
	{
		GameData.me.likes [GameData.like_Number].transform.position = Player_anim.transform.position;
		GameData.me.likes [GameData.like_Number].gameObject.SetActive (true);
		GameData.me.likes [GameData.like_Number].rigidbody.velocity = new Vector2 (0, 0);
		// Random push sideways between -250 and 250 and upward between 250 and 500.
		GameData.me.likes [GameData.like_Number].rigidbody.AddForce (new Vector2 (Random.Range (-250f, 250f), Random.Range (250f, 500f)));
		GameData.like_Number++;
		if (GameData.like_Number >= GameData.me.likes.Length)
			GameData.like_Number = 0;
	}
	public void CameraShake()
	{
		// Shakes the main camera by up to 1 unit on x and y for 0.2 seconds.
		iTween.ShakePosition (Camera.main.gameObject, iTween.Hash ("x", 1.0f, "y", 1.0f, "time", 0.2f));
	}
}
