/*
 * Shows the game's ending screen. On start it plays the ending music and fills one label per
 * player with a coloured, localized name plus a history text saved in PlayerPrefs, or a failure
 * text if none is saved. It then shows the total play time and reports it as a score. Escape and
 * Open_End toggle a popup that pauses the game. Once ClicktoProlouge or ClicktoTitle starts a
 * transition, Going blocks further clicks and the Escape toggle.
 */
using UnityEngine;

public class FinalEndding : MonoBehaviour {
	public UILabel Histroy;

	public UILabel FinalTime;

	public UILabel[] Histroys;
	public GameObject Popup_window;

	public bool popup = false;

	public GameObject FadeOut;

	public bool Going;

	// Use this for initialization
	void Start () {
		SoundManager.me.BGM_Endinging (true);
		for (int i = 0; i < IxveRoData.ALLPlayerCount; i++) {
			// The index is padded to three digits, so i = 7 looks up "Cartoonist_name_007". The
			// [ffde43]…[-] tags colour only the name.
			Histroys[i].text = "[ffde43]" + Localization.Get ("Cartoonist_name_" + string.Format("{0:000}",i)) + "[-]"+"\n";
			
			if(PlayerPrefs.GetString ("Person_" + string.Format("{0:000}",i) + "_history",string.Empty) != string.Empty)
			{
				Histroys[i].text += PlayerPrefs.GetString ("Person_" + string.Format("{0:000}",i) + "_history");
			}
			else
			{
				Histroys[i].text += Localization.Get("GetFail");
				Histroys[i].text += "\n";
			}
		}

		// The minutes and seconds split works like this: a PlayTime of 135 gives floor(135/60) =
		// 2, then 135 % 60 = 15, with the localized "H" text between the two numbers.
		FinalTime.text = Localization.Get ("EndRecord_A") + string.Format ("{0:N0} " + Localization.Get ("H") + " {1:N0} ", decimal.Floor(IxveRoData.PlayTime / 60), IxveRoData.PlayTime % 60) + Localization.Get ("EndRecord_B");

		//Points
		if(UM_GameService.me != null)	
			UM_GameService.me.ReportScore((int)IxveRoData.PlayTime);	

	}

	// Update is called once per frame
	public void Update () {
		if(!Going)	
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				if(popup)
				{
					popup = false;
					SoundManager.me.Pop ();
					Popup_window.SetActive (false);
					Time.timeScale = 1;
				}
				else
				{
					popup = true;
					SoundManager.me.Pop ();
					Popup_window.SetActive (true);
					// A timeScale of 0 freezes time-scaled updates while the popup is open.
					Time.timeScale = 0;
				}
			}
		}
	}

	public void Open_End()
	{
		if(popup)
		{
			popup = false;
			SoundManager.me.Pop ();
			Popup_window.SetActive (false);
			Time.timeScale = 1;
		}
		else
		{
			popup = true;
			SoundManager.me.Pop ();
			Popup_window.SetActive (true);
			Time.timeScale = 0;
		}
	}
	public void Reset(){

		for(int i=0;i<IxveRoData.ALLPlayerCount;i++)
		{
			// Clears the first 1000 entries for each player in both memo tables before the shared
			// data is reset.
			for(int j=0;j<1000;j++)
			{
				CartoonistDB.memo[i,j] = 0;
				CartoonistDB.memo_2[i,j] = 0;
			}
		}
		
		IxveRoData.Reset ();
		ClicktoProlouge ();
	}

	public void GoProlouge()
	{
		if (IxveRoData.Language == 1) {
			// Language 1 selects the "_JP" prologue scene, which is loaded additively.
			Application.LoadLevelAdditiveAsync ("Prolouge_JP");
		} else {
			Application.LoadLevelAdditiveAsync ("Prolouge");
		}
	}

	public void GoTitle()
	{
		Application.LoadLevel ("Title");
	}

	public void ClicktoProlouge()
	{
		if(!Going)	
		{
			SoundManager.me.Normal();
			// The time scale must be restored first, because Invoke's one-second delay runs on
			// scaled time and would never fire while paused.
			Time.timeScale = 1;
			SoundManager.me.Congretu();

			Invoke ("GoProlouge", 1f);

			Going = true;
			FadeOut.SetActive (true);
		}
	}
	public void ClicktoTitle()
	{
		if(!Going)	
		{
			SoundManager.me.Normal();
			Time.timeScale = 1;
			SoundManager.me.Congretu();
			
			Invoke ("GoTitle", 1f);
			
			Going = true;
			FadeOut.SetActive (true);
		}
	}
}
