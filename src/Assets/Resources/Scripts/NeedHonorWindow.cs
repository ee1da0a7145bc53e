/*
 * Shows MainPublisher.me.NeedHonor between two localized strings each time the window is enabled.
 */
using UnityEngine;

public class NeedHonorWindow : MonoBehaviour 
{
	public UILabel NeedCount_label;
	public void OnEnable()
	{
		NeedCount_label.text = string.Format (Localization.Get("Honoris")+"{0:N0}"+Localization.Get("Needs"), MainPublisher.me.NeedHonor);
	}
}
