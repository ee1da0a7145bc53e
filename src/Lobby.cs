/*
 * Runs the lobby scene. Start ends any loading screen, puts one random ground sprite on every
 * Places renderer and one random wall sprite on every Walls renderer, resets time scale and loads
 * a full-screen ad. ClicktoGO and ClicktoAgain share the Going flag, so only the first click fades
 * out and schedules a delayed scene load. Escape pauses time and shows the quit panel, which
 * NoQuit closes and QUIT answers by scheduling notifications and exiting.
 */
using System;
using UnityEngine;

public class Lobby : MonoBehaviour
{
	public static Lobby me;

	public int[] PlayerNumber;
	public GameObject FadeOut;
	public SpriteRenderer[] Places;
	public SpriteRenderer[] Walls;
	public GameObject Fast;
	public GameObject Normal;
	public GameObject Quit_Panel;
	public bool CuttoonScene = true;

    /// <summary>
    /// Set once a scene change is scheduled and never cleared here, so later clicks do nothing.
    /// </summary>
    bool Going;

	void Awake(){

		me = this;
	}

	// Use this for initialization
	void Start ()
    {
        Application.targetFrameRate = 30;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
		

		if(Loading.me != null)
			Loading.me.StartCoroutine ("Loading_End");

		if (CuttoonScene)
			SoundManager.me.BGM_Cuttooning ();

		if(GameData.me != null)
			{
				// One index is used for all places, so the floor stays uniform. The upper bound is
				// exclusive: with 3 ground sprites the index is 0 to 2.
				int groundNumber = UnityEngine.Random.Range(0, GameData.me.Ground.Length);
				int wallNumber = UnityEngine.Random.Range(0, GameData.me.Wall.Length);
				for(int i =0; i< Places.Length; i++)
				{
					Places[i].sprite = GameData.me.Ground[groundNumber];
				}
				for(int i =0; i< Walls.Length; i++)
				{
					Walls[i].sprite = GameData.me.Wall[wallNumber];
				}
			}
		// Time scale carries across scenes, so a speed of 10 or a pause of 0 could otherwise
		// remain.
		Time.timeScale = 1;
		UM_Ad.me.Load_FullAD ();
	}
	
	public void ClicktoGO()
    {
        if (!Going)
        {
			SoundManager.me.Normal ();
			Debug.Log ("나중에 반드시 여기서 타임스케일조정.");
            Time.timeScale = 1f;
            SoundManager.me.Pop();
            SoundManager.me.Congretu();
            // Invoke counts scaled time, so timeScale is set to 1 first to keep the delay at 1.1
            // seconds.
            Invoke("Go", 1.1f);
            Going = true;
            FadeOut.SetActive(true);
        }
    }

    public void Go()
    {
		Application.LoadLevel("02_Loading_to_Play");
    }

    public void ClicktoAgain()
    {
        if (!Going)
        {
			SoundManager.me.Normal ();
            Time.timeScale = 1f;
            SoundManager.me.Congretu();
            Invoke("Again", 1f);
            Going = true;
            FadeOut.SetActive(true);
        }
    }

    public void Again()
    {
		if(IxveRoData.Language == 1)
		{
			Application.LoadLevelAdditiveAsync("Prolouge_JP");
		}
		else
		{
			Application.LoadLevelAdditiveAsync("Prolouge");
		}
	}

	public void SpeedChange()
	{
		SoundManager.me.Pop ();
		// Any value other than 1, such as 0 after Escape, takes the else branch and resets the
		// speed to 1.
		if(Time.timeScale==1)
		{
			SoundManager.me.Fast();
			Time.timeScale = 10;
			Fast.SetActive(false);
			Normal.SetActive(true);
		}
		else
		{
			SoundManager.me.Normal();
			Time.timeScale = 1;
			Fast.SetActive(true);
			Normal.SetActive(false);
		}
	}

	public void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(Quit_Panel!=null)
			{
				Time.timeScale = 0;
				SoundManager.me.Cancel();
				// Turning the panel off and then on reruns its enable logic even when it is
				// already showing.
				Quit_Panel.SetActive(false);
				Quit_Panel.SetActive(true);
			}
		}
	}

	public void QUIT()
	{
		// Clearing first keeps repeated quits from stacking notifications.
		UM_Notifications.me.CancelAll();
		// Each call builds a key from Push_000 to Push_009, because the format pads to three
		// digits and the range excludes 10.
		UM_Notifications.me.Noti (Localization.Get (string.Format ("Push_{0:000}", UnityEngine.Random.Range (0, 10))), 36000);
		UM_Notifications.me.Noti (Localization.Get (string.Format ("Push_{0:000}", UnityEngine.Random.Range (0, 10))), 82800);
		UM_Notifications.me.Noti (Localization.Get (string.Format ("Push_{0:000}", UnityEngine.Random.Range (0, 10))), 259200);
		Application.Quit ();
	}

	public void NoQuit()
	{
		if(Quit_Panel!=null)
		{
			Time.timeScale = 1;
			SoundManager.me.Congretu();
			Quit_Panel.SetActive(false);
		}
	}

	public void ShareToFB()
    {

        UM_Social.me.ScreenshotToFacebook();

    }

	public void ShareToTwitter()
    {

        UM_Social.me.ScreenshotToTwitter();

    }

	public void ShareToSNS()
    {

        UM_Social.me.ScreenshotToSocial();
    }
}
