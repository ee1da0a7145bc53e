/*
 * Turns this object about its z axis while a single finger drags, and draws the touch status and a
 * thumb texture at the last touch point. Each drag step is scored by the quadrant the previous
 * point lies in, so moving around the screen centre turns the object. Any other touch count sets
 * the status back to Idle.
 */
using UnityEngine;

public class MiniGame_SaveRotate : MonoBehaviour {
	public float rotateRate;
	public Texture2D Thumb;
	private Vector3 PrevPoint;
	private float CenterX;
	private float CenterY;
	string TouchStatus;

	void Start() {
		TouchStatus = "Idle";
		// The centre is read once at Start and splits the screen into quadrants.
		CenterX = Screen.width * 0.5F;
		CenterY = Screen.height * 0.5F;
	}


	void Update() {
		if (Input.touchCount == 1) {
			if (Input.GetTouch(0).phase == TouchPhase.Began) {
				TouchStatus = "Touch Began";
				PrevPoint = Input.GetTouch(0).position;
			}
			if (Input.GetTouch(0).phase == TouchPhase.Moved) {
				TouchStatus = "Touch Moved";
				Debug.Log(PrevPoint + " -> " + Input.GetTouch(0).position);
				// In the upper right, a drag 10 pixels straight up turns by +10 times rotateRate.
				// A point exactly on a centre line matches no quadrant and causes no turn.
				if (PrevPoint.x > CenterX && PrevPoint.y > CenterY) {
					gameObject.transform.Rotate(0, 0, (Input.GetTouch(0).position.y - PrevPoint.y - (Input.GetTouch(0).position.x - PrevPoint.x)) * rotateRate);
				}
				if (PrevPoint.x < CenterX && PrevPoint.y < CenterY) {
					gameObject.transform.Rotate(0, 0, -(Input.GetTouch(0).position.y - PrevPoint.y - (Input.GetTouch(0).position.x - PrevPoint.x)) * rotateRate);
				}
				
				if (PrevPoint.x > CenterX && PrevPoint.y < CenterY) {
					gameObject.transform.Rotate(0, 0, (Input.GetTouch(0).position.y - PrevPoint.y + (Input.GetTouch(0).position.x - PrevPoint.x)) * rotateRate);
				}
				if (PrevPoint.x < CenterX && PrevPoint.y > CenterY) {
					gameObject.transform.Rotate(0, 0, -(Input.GetTouch(0).position.y - PrevPoint.y + (Input.GetTouch(0).position.x - PrevPoint.x)) * rotateRate);
				}
				// Storing the point after every move makes each step use only the latest delta.
				PrevPoint = Input.GetTouch(0).position;
			}
		} else {
			gameObject.transform.Translate(0, 0, 0);
			TouchStatus = "Idle";
		}
	}
	void OnGUI() {
		Rect TouchStatusRect = new Rect(0, 0, 100, 100);
		GUI.Label(TouchStatusRect, "Touch Status : " + TouchStatus);
		// Touch y starts at the bottom and GUI y starts at the top, so y is flipped here.
		Rect PointRect = new Rect(PrevPoint.x - 5, Screen.height - (PrevPoint.y - 5), 10, 10);
		GUI.DrawTexture( PointRect, Thumb );
	}
}
