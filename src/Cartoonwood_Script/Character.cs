/*
 * Drives one on-screen character's feedback: reward numbers, level-up and event effects, a chat
 * bubble fed from localized lines, and bursts of coin, crystal and like pickups. Effects are
 * replayed by switching their object off and on again, so a call made while one is still showing
 * starts it over. Pickups come from pools shared through GameData.me. Each pool has a static index
 * that every spawn advances and wraps, so all characters draw from the same rotation.
 */
using UnityEngine;
using System;

public class Character : MonoBehaviour {

	public Animator anim;
	public UILabel label_Plus;
	public GameObject levelUp;
	public GameObject event_pungsun;
	public GameObject Critical_ballon;

	public UILabel Chat;
	public bool Chat_ing = false;

	public void GetCoin(decimal value)
	{
		// N0 adds group separators and no decimals, so 12345 shows as "+12,345" under an
		// English-style culture.
		label_Plus.text =  String.Format("+{0:N0}", value);
		// Turning the label off and then on enables it anew, so whatever runs on enable restarts
		// even if the label was already visible.
		label_Plus.gameObject.SetActive(false);
		label_Plus.gameObject.SetActive(true);		
	}

	public void LevelUP()
	{
		levelUp.SetActive(false);
		levelUp.SetActive(true);
	}

	public void Critical()
	{
		anim.SetTrigger ("Fin");
		// The chat bubble is hidden while the critical balloon plays.
		Chat.transform.parent.gameObject.SetActive (false);
		SoundManager.me.Critical ();
		Critical_ballon.SetActive(false);
		Critical_ballon.SetActive(true);
	}

	public void Event()
	{
		event_pungsun.SetActive(false);
		event_pungsun.SetActive(true);
	}
	public void Make_Chat(int Script_Number_A, int Script_Number_B)
	{
		Chat.color = Color.black;
		Chat.transform.parent.gameObject.SetActive (false);
		// Keys are built from two zero-padded numbers: (3, 12) asks Localization for
		// "Chat_003_012".
		Chat.text = Localization.Get (String.Format ("Chat_{0:000}_{1:000}", 
		                                                     Script_Number_A,
		                                                     Script_Number_B));
		Chat.transform.parent.gameObject.SetActive (true);
	}
	public void Make_Chat(int Script_Number_A, int Script_Number_B, bool WhiteOrBlack)
	{
		// This is the same lookup as the two-number overload, but the text is drawn in red instead
		// of black.
		Chat.color = Color.red;
		Chat.transform.parent.gameObject.SetActive (false);
		Chat.text = Localization.Get (String.Format ("Chat_{0:000}_{1:000}", 
	                                             Script_Number_A,
	                                             Script_Number_B));
		Chat.transform.parent.gameObject.SetActive (true);
	}
	

	public void Make_Chat(string text)
	{
		Chat.color = Color.black;
		Chat.transform.parent.gameObject.SetActive (false);
		Chat.text = text;
		Chat.transform.parent.gameObject.SetActive (true);
	}

	public void Direction_Change(int direction)
	{
		// Scales the bubble's grandparent: a direction of 1 gives an x scale of 0.005 and -1 gives
		// -0.005, which mirrors it horizontally while y and z stay fixed.
		Chat.transform.parent.parent.localScale = new Vector3(direction * 0.005f, 0.005f, 0.005f);
	}

	public void Fin()
	{
		anim.SetTrigger ("Fin");
		SoundManager.me.GetCoin ();
		// Integer Random.Range excludes its upper bound, so 2 to 5 coins and 0 to 3 likes are
		// spawned.
		for (int i = 0, n = UnityEngine.Random.Range (2, 6); i < n; i++) {
			MakeCoin ();
		}
		for (int i = 0, n = UnityEngine.Random.Range (0, 4); i < n; i++) {
			MakeLike ();
		}
	}

	public void MakeCoin()
	{
		GameData.me.coins [GameData.coin_Number].transform.position = transform.position;
		GameData.me.coins [GameData.coin_Number].gameObject.SetActive (true);
		// Velocity is zeroed before the push so that a recycled coin still in motion does not keep
		// its old speed. The force then sends it up by 250 to 500 and sideways by up to 250 either
		// way.
		GameData.me.coins [GameData.coin_Number].rigidbody.velocity = new Vector2 (0, 0);
		GameData.me.coins [GameData.coin_Number].rigidbody.AddForce (new Vector2 (UnityEngine.Random.Range (-250f, 250f), UnityEngine.Random.Range (250f, 500f)));
		GameData.coin_Number++;
		// Wraps the shared index: with 20 pooled coins, index 19 becomes 20 and is reset to 0, so
		// the oldest coin is reused even if it is still falling.
		if (GameData.coin_Number >= GameData.me.coins.Length) {
						GameData.coin_Number = 0;
				}
	}

	public void MakeCrystal()
	{
		// Follows the same recycle-and-launch steps as MakeCoin, using the crystal pool and its
		// own shared index.
		GameData.me.crystals [GameData.crystal_Number].transform.position = transform.position;
		GameData.me.crystals [GameData.crystal_Number].gameObject.SetActive (true);
		GameData.me.crystals [GameData.crystal_Number].rigidbody.velocity = new Vector2 (0, 0);
		GameData.me.crystals [GameData.crystal_Number].rigidbody.AddForce (new Vector2 (UnityEngine.Random.Range (-250f, 250f), UnityEngine.Random.Range (250f, 500f)));
		GameData.crystal_Number++;
		if (GameData.crystal_Number >= GameData.me.crystals.Length) {
			GameData.crystal_Number = 0;
		}
	}

	public void MakeLike()
	{
		// Follows the same steps as MakeCoin, using the like pool and like_Number.
		GameData.me.likes [GameData.like_Number].transform.position = transform.position;
		GameData.me.likes [GameData.like_Number].gameObject.SetActive (true);
		GameData.me.likes [GameData.like_Number].rigidbody.velocity = new Vector2 (0, 0);
		GameData.me.likes [GameData.like_Number].rigidbody.AddForce (new Vector2 (UnityEngine.Random.Range (-250f, 250f), UnityEngine.Random.Range (250f, 500f)));
		GameData.like_Number++;
		if (GameData.like_Number >= GameData.me.likes.Length) {
			GameData.like_Number = 0;
		}
	}

}
