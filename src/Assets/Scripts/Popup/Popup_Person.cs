/*
 * Fills the hired-cartoonist popup from a Cartoonist. Number 7 reads Cartoonist_name_007, level 3
 * shows LV.3, and the value and upgrade price go through GToS.
 */
using UnityEngine;

/// <summary>
/// 고용한 만화가 정보 팝업
/// </summary>
public class Popup_Person : MonoBehaviour {

	public UILabel label_name;
	public UILabel label_Level;
	public UILabel label_ToonName;
	public UILabel label_GetValue;
	public UILabel label_Upgrade_Price;

	public void Info_Setting(Cartoonist who) {

		label_name.text = Localization.Get(string.Format("Cartoonist_name_{0:000}", who.Cartoonist_Number));
		label_Level.text = string.Format("LV.{0}", who.Level);
		label_ToonName.text = who.toon_name;
		label_GetValue.text = IxveRoData.GToS(who.Get_value);
		label_Upgrade_Price.text = IxveRoData.GToS(who.Upgrade_Price);
	}
}
