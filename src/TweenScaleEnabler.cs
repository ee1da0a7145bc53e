/*
 * Each time the object is enabled, restarts its TweenScale from the beginning; a TweenScale
 * component must be on the same GameObject.
 */
using UnityEngine;

public class TweenScaleEnabler : MonoBehaviour {
    
    TweenScale _ts;

	// Use this for initialization
	void Awake () {
        _ts = gameObject.GetComponent<TweenScale>();
	}
	
    void OnEnable()
    {
        _ts.Reset();
        _ts.enabled = true;
    }
}
