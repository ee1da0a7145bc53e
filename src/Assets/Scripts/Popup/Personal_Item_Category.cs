/*
 * Manages the tabbed personal item shop window. A static reference lets shop items reach it, and
 * switching tabs shows one tab window and refreshes the quantity labels of one category's items.
 */
using UnityEngine;

public class Personal_Item_Category : MonoBehaviour {
	public static Personal_Item_Category me;
	public int TypeNumber;	
	public GameObject[] Tap_windows;
	public Personal_Items[] PC_Items;
	public Personal_Items[] Desk_Items;
	public Personal_Items[] Chair_Items;
	public Personal_Items[] Cushion_Items;
	public Personal_Items[] Figure_Items;
	public Personal_Items[] NameTag_Items;

	public Tap_button[] Tap_btns;

	public void Awake(){
		// Set in Awake so that Personal_Items.Buy can call TextUpdate through me.
		me = this;
		}

	public void OnEnable()
	{
		// Reopens the last chosen tab on each enable, but only once MainPublisher exists, since
		// Tap_Change reads from it.
		if(MainPublisher.me != null)
		Tap_Change (TypeNumber);		
	}

	public void Tap_Change(int TapNumber)
	{ 
		for (int i = 0; i < Tap_windows.Length; i++) {
			Tap_windows [i].SetActive (false);
				}
		TypeNumber = TapNumber;
		// The refresh uses MainPublisher's selected category, not TapNumber.
		TextUpdate (MainPublisher.me.Selected_P_Item_Category);

		Tap_windows [TapNumber].SetActive (true);
	}

	public void TextUpdate(int Category_Number)
	{
		switch (Category_Number) {
			case 0:
			// Each loop starts at index 1, so element 0 of every array is not refreshed here.
			for (int i=1; i < PC_Items.Length; i++) {
				PC_Items [i].TextUpdate();
					}
					break;
			case 1:
			for (int i=1; i < Desk_Items.Length; i++) {
				Desk_Items [i].TextUpdate();
			}
					break;
			case 2:
			for (int i=1; i < Chair_Items.Length; i++) {
				Chair_Items [i].TextUpdate();
			}
						break;
			case 3:
			for (int i=1; i < Cushion_Items.Length; i++) {
				Cushion_Items [i].TextUpdate();
			}
						break;
		
			case 4:
			for (int i=1; i < Figure_Items.Length; i++) {
				Figure_Items [i].TextUpdate();
			}
						break;
			case 5:
			for (int i=1; i < NameTag_Items.Length; i++) {
				NameTag_Items [i].TextUpdate();
			}
						break;
		}
	}
}
