/*
 * Runs the double brush mode window: buying the mode with crystals, upgrading its level up to 5,
 * switching it on and off, and a timed free sample before purchase. The level lives in
 * IxveRoData.DB_Mode and is saved to PlayerPrefs, while whether the mode is on lives in
 * MainPublisher.me.DB_Mode. Turning the mode on raises MainPublisher.me.WorkSpeed by an amount set
 * by the level. Turning it off takes back the amount for the level current at that moment, and
 * each change is followed by DPSUpdate. While the sample is on cooldown, DB_Update polls the ad
 * timer once a second and is cancelled when the object is disabled.
 */
using UnityEngine;
using System;

public class DB_Mode_Manager : MonoBehaviour {

	public UILabel DB_mode_img;
	public GameObject DB_Mode_Normal;
	public GameObject DB_Mode_Mode;
	public GameObject BTN_DB_Mode_Buy;
	public GameObject BTN_DB_Mode_Using;
	public GameObject BTN_DB_Mode_Sample;
	public GameObject BTN_UPgrade;
	public UILabel now_Count;
	public UILabel now_DBword;
	public UILabel now_Useword;
	public UILabel Seconds_label;
	public GameObject DB_tips;

	public GameObject Flash;

	/// <summary>
	/// Hold the total seconds of the sample countdown and its hours, minutes and seconds.
	/// </summary>
	private int t;
	private int h;
	private int m;
	private int s;

	public UILabel DB_LV;
	public UILabel Upgrade_value;
	public UILabel Upgrade_Effect;

	/// <summary>
	/// Acts as a toggle: if the mode is on it is switched off, otherwise the window opens.
	/// </summary>
	public void DBMode_Open()
	{
		SoundManager.me.Pop ();
		if(MainPublisher.me.DB_Mode)
		{
			SoundManager.me.Cancel();
			Flash.SetActive(false);
			Flash.SetActive(true);
			MainPublisher.me.DB_Mode = false;
			switch(IxveRoData.DB_Mode)
			{
			// The bonus is 20 for levels 0 and 1, then 40, 60, 80 and 100 for levels 2 to 5,
			// matching what DoubleBrushMode and the sample add.
			case 0:
				MainPublisher.me.WorkSpeed-=20;
				break;
			case 1:
				MainPublisher.me.WorkSpeed-=20;
				break;
			case 2:
				MainPublisher.me.WorkSpeed-=40;
				break;
			case 3:
				MainPublisher.me.WorkSpeed-=60;
				break;
			case 4:
				MainPublisher.me.WorkSpeed-=80;
				break;
			case 5:
				MainPublisher.me.WorkSpeed-=100;
				break;
			}
			DB_Mode_Mode.SetActive(false);
			DB_Mode_Normal.SetActive(true);
			MainPublisher.me.DPSUpdate();
		}
		else
		{
			// Owners see the level and upgrade view. Others see the buy button, and the sample
			// button when AD_Check sets Other_Possible[8].
			if(IxveRoData.DB_Mode >= 1)
			{	
				Refresh();
			}
			else
			{
					DB_tips.SetActive(false);
					BTN_DB_Mode_Buy.SetActive(true);
					BTN_DB_Mode_Using.SetActive(false);
					BTN_UPgrade.SetActive(false);
					IxveRoData.Other_Possible[8] = false;
					AD_timer.AD_Check(0, 8);
					BTN_DB_Mode_Sample.SetActive (IxveRoData.Other_Possible [8]);
					if(!IxveRoData.Other_Possible[8])
					{
						Seconds_label.transform.parent.gameObject.SetActive(true);
						t = AD_timer.LimitTime_Sec_Food[8]-AD_timer.GetRemainCount_Sec(0,8);
						// Splits t seconds without zero padding: t = 3725 gives 1 hour, 2 minutes
						// and 5 seconds, shown as "1:2:5".
						h=t/3600;
						m=(t%3600)/60;
						s=(t%3600)%60;
						Seconds_label.text = String.Format ("{0}:{1}:{2}",h,m,s)+Localization.Get("DB_Sample_after");
						now_DBword.text = Localization.Get("DB_tip") + Localization.Get(String.Format("DB_tip_{0:000}",IxveRoData.DB_Mode));
						// Starts the one-second polling loop in DB_Update.
						Invoke("DB_Update",1);
					}
					else
					{
						now_DBword.text = Localization.Get("DB_tip") + Localization.Get(String.Format("DB_tip_{0:000}",IxveRoData.DB_Mode));
						Seconds_label.transform.parent.gameObject.SetActive(false);
					}			
			}
			MainPublisher.me.Popup (gameObject , true);
		}
	}

	public void DB_Update()
	{
		IxveRoData.Other_Possible[8] = false;
			AD_timer.AD_Check(0, 8);
			BTN_DB_Mode_Sample.SetActive (IxveRoData.Other_Possible [8]);
			if(!IxveRoData.Other_Possible[8])
			{
				t = AD_timer.LimitTime_Sec_Food[8]-AD_timer.GetRemainCount_Sec(0,8);
				h=t/3600;
				m=(t%3600)/60;
				s=(t%3600)%60;
				Seconds_label.text = String.Format ("{0}:{1}:{2}",h,m,s)+Localization.Get("DB_Sample_after");
				// Reschedules itself every second until the sample becomes available, then plays a
				// sound and hides the countdown.
				Invoke("DB_Update",1);
			}
			else
			{			
				SoundManager.me.Congretu();
				CancelInvoke("DB_Update");
				Seconds_label.transform.parent.gameObject.SetActive(false);
			}			
	}

	public void OnDisable()
	{
		// Stops polling while the window is disabled.
		CancelInvoke("DB_Update");
	}	

	public void DoubleBrushMode()
	{
		// Cancels any pending DBMode_Open calls queued by DBSampleUse, so an earlier sample timer
		// does not switch off the mode turned on here.
		CancelInvoke("DBMode_Open");
		switch(IxveRoData.DB_Mode)
		{
		case 0:
			MainPublisher.me.WorkSpeed+=20;
			break;
		case 1:
			MainPublisher.me.WorkSpeed+=20;
			break;
		case 2:
			MainPublisher.me.WorkSpeed+=40;
			break;
		case 3:
			MainPublisher.me.WorkSpeed+=60;
			break;
		case 4:
			MainPublisher.me.WorkSpeed+=80;
			break;
		case 5:
			MainPublisher.me.WorkSpeed+=100;
			break;
		}
		MainPublisher.me.DB_Mode = true;
		DB_Mode_Mode.SetActive(true);
		DB_Mode_Normal.SetActive(false);
		MainPublisher.me.DPSUpdate();
		MainPublisher.me.Popup(gameObject , false);
		MainPublisher.me.Flash.SetActive(false);
		MainPublisher.me.Flash.SetActive(true);
	}
	public void DB_Mode_Buy()
	{
		// The first purchase costs 999 crystals and sets the level to 1; later levels go through
		// DB_Upgrade.
		if(MainPublisher.me.Crystal >= 999)
		{
			MainPublisher.me.GetCrystal(-999);
			SoundManager.me.Pop();
			IxveRoData.DB_Mode = 1;
			PlayerPrefs.SetInt ("DB_Mode" , IxveRoData.DB_Mode);
			Flash.SetActive(false);
			Flash.SetActive(true);
			Refresh();
		}
		else
		{
			SoundManager.me.Pop();
			SoundManager.me.Cancel();
			MainPublisher.me.Open_CrystalBuy_Window();
		}
	}
	public void DBSampleUse()
	{
		MainPublisher.me.DPSUpdate();
		SoundManager.me.Pop();
		IxveRoData.DB_Mode_Sample = 1;
		PlayerPrefs.SetInt ("DB_Mode_Sample",1);
		// The sample adds 20, the same bonus that level 0 takes back when the mode is switched
		// off.
		MainPublisher.me.WorkSpeed += 20;
		MainPublisher.me.DB_Mode = true;
		DB_Mode_Mode.SetActive(true);
		DB_Mode_Normal.SetActive(false);
		MainPublisher.me.Popup(gameObject , false);
		MainPublisher.me.Flash.SetActive(false);
		MainPublisher.me.Flash.SetActive(true);
		// Schedules DBMode_Open after 600 seconds, which switches the mode off while it is still
		// on. A second call is queued one second later.
		Invoke("DBMode_Open",600);
		Invoke("DBMode_Open",601);
		CancelInvoke ("DB_Update");
		AD_timer.Save (0, 8);
	}

	public void Refresh()
	{
		DB_tips.SetActive(true);
		BTN_DB_Mode_Buy.SetActive(false);
		BTN_DB_Mode_Using.SetActive(true);		
		BTN_DB_Mode_Sample.SetActive (false);
		// The upgrade price and next-level text are shown only below level 5. At level 5 the
		// upgrade button is hidden and the use button is moved to y -245.
		if(IxveRoData.DB_Mode < 5)
		{
			Upgrade_value.text = IxveRoData.DB_Price[IxveRoData.DB_Mode].ToString();
			if(IxveRoData.Language < 2)
			{
				// Languages below 2 show the upgrade text, the next level's tip and then the
				// closing text; the others show the closing text before the tip.
				Upgrade_Effect.text = string.Format("{0}{1}{2}",Localization.Get("DB_Upgrade"),Localization.Get(String.Format("DB_tip_{0:000}",IxveRoData.DB_Mode+1)),Localization.Get("DB_Upgrade_end"));
			}
			else
			{
				Upgrade_Effect.text = string.Format("{0}{1}",Localization.Get("DB_Upgrade_end"),Localization.Get(String.Format("DB_tip_{0:000}",IxveRoData.DB_Mode+1)));
			}
			BTN_UPgrade.SetActive(true);
		}
		else
		{
			BTN_UPgrade.SetActive(false);
			BTN_DB_Mode_Using.transform.localPosition = new Vector3 (0, -245, 0);
		}
		Seconds_label.transform.parent.gameObject.SetActive(false);					
		DB_LV.text = String.Format("LV.{0}",IxveRoData.DB_Mode);
		now_DBword.text = Localization.Get("DB_tip") + Localization.Get(String.Format("DB_tip_{0:000}",IxveRoData.DB_Mode));
		now_Useword.text = Localization.Get ("DB_Use_t") + Localization.Get (String.Format ("DB_tip_{0:000}", IxveRoData.DB_Mode));
		now_Count.text = Localization.Get(String.Format("DB_tip_{0:000}",IxveRoData.DB_Mode));
		DB_mode_img.text = Localization.Get(String.Format("DB_tip_{0:000}",IxveRoData.DB_Mode));
	}

	public void DB_Upgrade()
	{
		// The price is read at the current level before the level is raised, so DB_Price[1] is the
		// cost of going from level 1 to level 2.
		if(MainPublisher.me.Crystal >= IxveRoData.DB_Price[IxveRoData.DB_Mode])
		{
			MainPublisher.me.GetCrystal(-IxveRoData.DB_Price[IxveRoData.DB_Mode]);
			SoundManager.me.Pop();
			IxveRoData.DB_Mode ++;
			PlayerPrefs.SetInt ("DB_Mode" , IxveRoData.DB_Mode);
			Flash.SetActive(false);
			Flash.SetActive(true);
			Refresh();
		}
		else
		{
			SoundManager.me.Pop();
			SoundManager.me.Cancel();
			MainPublisher.me.Open_CrystalBuy_Window();
		}
	}
}
