/*
 * Counts an event down once per second of game time, then closes and passes the event number to
 * the result window. EventSetting must run first: it makes the random picks that events 1, 3, 6,
 * 12, 15 and 16 need on MainPublisher.me, sets the localized texts and restarts the count at 10.
 * Update does nothing while Pause is set.
 */
using UnityEngine;

/// <summary>
/// 랜덤 이벤트 팝업 (시간이 다 되거나 뒤로가기면 결과창으로)
/// </summary>
public class EventPopup : MonoBehaviour {

	public UILabel title_label;
	public UILabel text_label;
	public UILabel time_label;
	public int Event_time;
	public bool Pause;
	int Number;
	float second_left;

	public void Update () {

		if (Pause) return;

		second_left = second_left - Time.deltaTime;
		// The timer is reset to a full second, so the fraction overshot is lost. Starting at 10,
		// the event ends after about ten seconds.
		if(second_left < 0f) {
			second_left = 1f;
			Event_time--;
			time_label.text = string.Format("{0:N0}",Event_time);
			if(Event_time == 0) EventEnd ();
		}
	}

	public void EventSetting(int EventNumber) {

		Number = EventNumber;
		Pause = false;
		switch(EventNumber) {
			case 1:
				MainPublisher.me.FindFurniture();
				break;
			case 3:
			case 6:
			case 12:
			case 15:
				// A random cartoonist from 0 to Person_Count minus 1 is picked, named by a key
				// like "Cartoonist_name_007".
				MainPublisher.me.Event_Item_Number = UnityEngine.Random.Range(0,MainPublisher.me.Person_Count);
				MainPublisher.me.Event_Item_Name = Localization.Get("Cartoonist_name_"+string.Format("{0:000}",MainPublisher.me.Event_Item_Number));
				break;
			case 16:
				// The category is 0 to 5. The item runs from 1 up to one below the table's length,
				// giving keys like "Personal_Item_003_002".
				MainPublisher.me.Event_Item_Category = UnityEngine.Random.Range(0,6);
				MainPublisher.me.Event_Item_Number = UnityEngine.Random.Range(1,MainPublisher.me.Event_Item_Category == 3 ? IxveRoData.MaxFiverTime_PerCushion.Length : IxveRoData.Speed_PerPC.Length);
				MainPublisher.me.Event_Item_Name = Localization.Get("Personal_Item_"+string.Format("{0:000}",MainPublisher.me.Event_Item_Category)+"_"+string.Format("{0:000}",MainPublisher.me.Event_Item_Number));
				break;
		}
		title_label.text = Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Title");
		text_label.text = Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Text");

		second_left = 1f;
		Event_time = 10;
		time_label.text = string.Format("{0:N0}",Event_time);
	}

	public void EventEnd() {

		gameObject.SetActive(false);
		MainPublisher.me.Popup_count = 0;
		MainPublisher.me.Popup_Window[1] = null;
		MainPublisher.me.eventResult.Setting(false,Number);
	}
}
