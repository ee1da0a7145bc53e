/*
 * Each time the object is enabled, restarts its TweenPosition from the beginning; a TweenPosition
 * component must be on the same GameObject.
 */
using UnityEngine;

public class TweenPositionEnabler : MonoBehaviour {
    
    TweenPosition _tp;

	// Use this for initialization
	void Awake () {
        _tp = gameObject.GetComponent<TweenPosition>();
	}
	
    void OnEnable()
    {
        _tp.Reset();
        _tp.enabled = true;
    }
}
