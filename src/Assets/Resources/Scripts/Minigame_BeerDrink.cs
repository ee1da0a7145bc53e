/*
 * Shows 3, 2, 1 on label_Timer before setting Playing. Each OnClick then lowers hp by Player_Per
 * and shows hp/hp_max on the player's glass. At zero a clean button appears, and Clean counts one
 * emptied glass and refills hp. Limit_time is only displayed.
 */
using UnityEngine;
using System.Collections;

public class Minigame_BeerDrink : MonoBehaviour {
	public Minigame_BeerDrink me;
	public float Limit_time;

	public UISlider Player_Glass;
	public UISlider Enemy_Glass;

	public float Player_Per;
	public float Enemy_Per;

	public float hp;
	public float hp_max;

	public int Count;

	public UILabel label_Count;

	public GameObject Start_BTN;
	public GameObject Clean_BTN;

	public UILabel label_CountDown;
	public UILabel label_Timer;

	public bool Playing;

	private int Gold = 100;
	public void Awake()
	{
		me = this;
	}
	public void OnEnable()
	{
		label_Timer.text = string.Format("{0:N2}", Limit_time);
	}

	public void GameStart()
	{
		Start_BTN.SetActive (false);

		StartCoroutine ("Play");
	}

	public IEnumerator Play()
	{
		label_Timer.text = "3";
		yield return new WaitForSeconds (1);
		label_Timer.text = "2";
		yield return new WaitForSeconds (1);
		label_Timer.text = "1";
		yield return new WaitForSeconds (1);
		Playing = true;
	}

	public void OnClick()
	{
		if (!Playing) return;
		// hp can go below zero until Clean runs; with hp_max 10 and Player_Per 3 the values are 7,
		// 4, 1, -2, so the button appears on the fourth click.
		hp -= Player_Per;
		Player_Glass.value = hp/hp_max;
		if (hp <= 0)
		{
			Clean_BTN.SetActive (true);
		}
	}

	public void Clean()
	{
		Count ++;
		hp = hp_max;
		Clean_BTN.SetActive (false);
	}

	public void RankCheck()
	{
	}
}
