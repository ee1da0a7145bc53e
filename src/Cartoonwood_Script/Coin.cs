using UnityEngine;

public class Coin : MonoBehaviour {

	public Rigidbody2D rigidbody;

	// Update is called once per frame
	public void Update () {
		if (transform.position.y < -8) {
			gameObject.SetActive(false);
		}
	}
}
