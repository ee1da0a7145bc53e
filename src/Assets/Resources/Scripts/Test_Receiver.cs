/*
 * Logs tap, press and release events by object name. A flick pushes the Rigidbody with force 50 in
 * the named direction.
 */
using UnityEngine;

public class Test_Receiver : MonoBehaviour {
	public Rigidbody rigidbodySelf;

	public void OnTap()
	{ 
		Debug.Log (gameObject.name + "  was Tapped!");
	}
	public void OnDoubleTap()
	{ 
		Debug.Log (gameObject.name + "  was Double tapped!");
	}
	public void OnTwoFingerTap()
	{ 
		Debug.Log (gameObject.name + "  was Twofinger tapped!");
		// This clears only linear velocity; any spin is kept.
		rigidbodySelf.velocity = new Vector3(0, 0, 0);
	}
	public void OnRelease()
	{ 
		Debug.Log (gameObject.name + "  was Release!");
	}
	public void OnPress()
	{
		Debug.Log (gameObject.name + "  was Pressed");
	}

	public void OnFlick (string direction)
	{
		// Any string other than Up, Down, Left or Right matches no case and is ignored.
		switch(direction)
		{
		case "Up":
			Debug.Log ("Up");
			rigidbodySelf.AddForce(Vector3.up*50);
			break;
		case "Down":
			Debug.Log ("Down");
			rigidbodySelf.AddForce(Vector3.down*50);
			break;
		case "Left":
			Debug.Log ("Left");
			rigidbodySelf.AddForce(Vector3.left*50);
			break;
		case "Right":
			Debug.Log ("Right");
			rigidbodySelf.AddForce(Vector3.right*50);
			break;
		}
	}
}
