/*
 * Each time the object is enabled, restarts its TweenRotation from the beginning; a TweenRotation
 * component must be on the same GameObject.
 */
using UnityEngine;

public class TweenRotationEnabler : MonoBehaviour {
    
    TweenRotation _tr;

	// Use this for initialization
	void Awake () {
        _tr = gameObject.GetComponent<TweenRotation>();
	}
	
    void OnEnable()
    {
        _tr.Reset();
        _tr.enabled = true;
    }
}
