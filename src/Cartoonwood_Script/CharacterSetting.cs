/*
 * Assigns random desk, chair, figure and cushion sprites from the shared GameData arrays on start.
 */
using UnityEngine;

public class CharacterSetting : MonoBehaviour {

	public SpriteRenderer Desk;
	public SpriteRenderer PC;
	public SpriteRenderer Chair;
	public SpriteRenderer Cushion;
	public SpriteRenderer Figure;

	void Start()
	{
		// Integer Range excludes its top and starts at 1, so index 0 is skipped: length 4 yields 1
		// to 3.
		Desk.sprite = GameData.me.Desk [UnityEngine.Random.Range (1, GameData.me.Desk.Length)];
		Chair.sprite = GameData.me.Chair [UnityEngine.Random.Range (1, GameData.me.Chair.Length)];
		Figure.sprite = GameData.me.Figure [UnityEngine.Random.Range (1, GameData.me.Figure.Length)];
		Cushion.sprite = GameData.me.Cushion [UnityEngine.Random.Range (1, GameData.me.Cushion.Length)];
	}
}
