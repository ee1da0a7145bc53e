using UnityEngine;

/// <summary>
/// 행동(음식 등) 대기 팝업, 결과는 resultWindow 로
/// </summary>
public class ActionPopup : MonoBehaviour {

	public EventResultWindow resultWindow;

	/// <summary>
	/// Clears ActionWaiting and hides this popup; resultWindow is not used here.
	/// </summary>
	public void RealWorking() {

		MainPublisher.me.ActionWaiting = false;
		gameObject.SetActive(false);
	}
}
