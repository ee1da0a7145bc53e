/*
 * Each time the object is enabled, restarts its TweenColor from the beginning; a TweenColor
 * component must be on the same GameObject.
 */
using UnityEngine;

public class TweenColorEnabler : MonoBehaviour {
    
    TweenColor _tc;

	// Use this for initialization
	void Awake () {
        _tc = gameObject.GetComponent<TweenColor>();
	}
	
    void OnEnable()
    {
        _tc.Reset();
        _tc.enabled = true;
    }
}
