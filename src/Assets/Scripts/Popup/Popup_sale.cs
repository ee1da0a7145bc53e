using UnityEngine;

/// <summary>
/// 세일 팝업 : 개인용품 하나를 골라 그 자리에서 판매
/// </summary>
public class Popup_sale : MonoBehaviour {

	public Personal_Items item;

	public void Setup() {

		item.Category_Number = UnityEngine.Random.Range(0, 6);
		item.Item_Number = UnityEngine.Random.Range(1, item.Category_Number == 3 ? IxveRoData.MaxFiverTime_PerCushion.Length : IxveRoData.Speed_PerPC.Length);
		item.Start();
	}
}
