/*
 * Shows one tab window at a time, reachable through a static instance.
 */
using UnityEngine;

public class Colony_Category : MonoBehaviour {

	public int TypeNumber;	

	public GameObject[] Tap_windows;

	public Colony_Items[] Company_Items;
	public Colony_Items[] Country_Items;

	public static Colony_Category me;
	public void Awake()
	{
		me = this;
	}

	public void OnEnable()
	{
		// Re-shows the remembered tab only once MainPublisher exists.
		if(MainPublisher.me != null)
		{
			Tap_Change(TypeNumber);
		}
	}
		
	/// <summary>
	/// Hides all windows, then shows TapNumber, which must index Tap_windows.
	/// </summary>
	public void Tap_Change(int TapNumber)
	{
		for(int i =0 ; i < Tap_windows.Length ; i++)
		{
			Tap_windows[i].SetActive(false);
		}
		TypeNumber = TapNumber;
		Tap_windows [TapNumber].SetActive (true);
	}

}
