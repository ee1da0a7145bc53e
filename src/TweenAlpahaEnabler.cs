/*
 * Each time the object is enabled, restarts its TweenAlpha from the beginning; a TweenAlpha
 * component must be on the same GameObject.
 */
using UnityEngine;

public class TweenAlpahaEnabler : MonoBehaviour {
    
    TweenAlpha _ta;

	// Use this for initialization
	void Awake () {
        _ta = gameObject.GetComponent<TweenAlpha>();
	}
	
    void OnEnable()
    {
        _ta.Reset();
        _ta.enabled = true;
    }
}
