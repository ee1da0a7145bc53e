/*
 * Fills the not-yet-hired popup from a Cartoonist: its localized name, keyed by the three-digit
 * number, its formatted value and its needed honor.
 */
using UnityEngine;

/// <summary>
/// 아직 고용하지 않은 만화가 정보 팝업
/// </summary>
public class Popup_Lock_Person : MonoBehaviour {

	public UILabel label_name;
	public UILabel label_GetValue;
	public UILabel label_NeedHonor;

	public void Info_Setting(Cartoonist who) {

		label_name.text = Localization.Get(string.Format("Cartoonist_name_{0:000}", who.Cartoonist_Number));
		label_GetValue.text = IxveRoData.GToS(who.Get_value);
		label_NeedHonor.text = IxveRoData.HonorToString(who.needHonor, 9);
	}
}
