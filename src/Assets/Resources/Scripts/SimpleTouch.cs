/*
 * Raycasts touches from the main camera and sends messages by name to the object hit: OnTap,
 * OnDoubleTap, OnPress after a hold, OnFlick with a direction, OnRelease and OnTwoFingerTap.
 * target[0] remembers what the first finger hit. EndTouch sets waiting and schedules ClearTouch
 * 0.1 seconds later, so a new touch on the same object inside that window is a double tap. A flick
 * fires at most once per touch, and that touch then sends no OnRelease. DualTouchCheck compares
 * finger spacing between frames to send OnWide or OnPinch to PinchManager.
 */
using UnityEngine;

public class SimpleTouch : MonoBehaviour {
	/// <summary>
	/// Static, so it is shared by every instance and set again by whichever Start runs.
	/// </summary>
	public static Camera mainCamera;
	public float press_needtime = 1f;
	public GameObject[] target;
	public bool waiting;
	private float pressed_time;

	private float delta_x;
	private float delta_y;
	private bool flicking; 

	private float distance_before;
	private float distance_now;
	public GameObject PinchManager;
	public void Start()
	{
		mainCamera = Camera.main;
	}

	public void Update()
	{
		Tap ();
		Flick ();
	}

	public void Tap ()
	{
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				EndTouch();
			}
			else if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				RaycastHit Hit;
				Ray ray = mainCamera.ScreenPointToRay(Input.GetTouch(0).position);
				if (Physics.Raycast(ray, out Hit, Mathf.Infinity))
				{
					// waiting is true only in the 0.1 s after a release, before ClearTouch empties
					// target.
					if(waiting == true && Hit.transform.gameObject == target[0])
					{
						target[0].SendMessage("OnDoubleTap", SendMessageOptions.DontRequireReceiver);
					}
					else
					{
						waiting = false;
						target[0] = Hit.transform.gameObject;
						// Plain taps also pass the world-space hit point.
						target[0].SendMessage("OnTap", Hit.point, SendMessageOptions.DontRequireReceiver);
					}
				}
			}
			else if(Input.GetTouch(0).phase == TouchPhase.Stationary)
			{
				RaycastHit Hit;
				Ray ray = mainCamera.ScreenPointToRay(Input.GetTouch(0).position);
				if (Physics.Raycast(ray, out Hit, Mathf.Infinity))
				{
					// Counts only frames where the finger is stationary over a hit. It resets
					// after firing, so a 2.5 s hold with press_needtime 1 sends OnPress twice.
					pressed_time += Time.deltaTime;
					if(pressed_time >= press_needtime)
					{
						pressed_time = 0;
						Hit.transform.gameObject.SendMessage("OnPress", SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}
		if(Input.touchCount > 1)
		{
			if(Input.GetTouch(1).phase == TouchPhase.Began)
			{
				RaycastHit Hit;
				Ray ray = mainCamera.ScreenPointToRay(Input.GetTouch(1).position);
				if (Physics.Raycast(ray, out Hit, Mathf.Infinity))
				{
					if(Hit.transform.gameObject == target[0])
					{
						Debug.Log (Hit.transform.gameObject.name + "  was two finger tapped!");
						Hit.transform.gameObject.SendMessage ("OnTwoFingerTap", SendMessageOptions.DontRequireReceiver);
					}
					else
					{
						waiting = false;
						target[1] = Hit.transform.gameObject;
						// A second-finger tap on a different object sends OnTap without a hit
						// point.
						Hit.transform.gameObject.SendMessage ("OnTap", SendMessageOptions.DontRequireReceiver);
					}
				}
			}
			else if(Input.GetTouch(1).phase == TouchPhase.Ended)
			{
				EndTouch();
			}
		}
	}
 
	public void EndTouch ()
	{	
		// Skipped after a flick, so MiniGame_Sign does not score an up flick as a press as well.
		if(target[0] != null && !flicking)
		{
			target [0].transform.gameObject.SendMessage ("OnRelease", SendMessageOptions.DontRequireReceiver);
		}
		pressed_time = 0;
		waiting = true;
		flicking = false;
		Invoke ("ClearTouch", 0.1f);
	}

	public void ClearTouch ()
	{
		for(int i=0; i<target.Length; i++)
		{
			target [i] = null;
		}
		waiting = false;
	}

	public void Flick ()
	{
		// Needs target[0] from a Began hit, so a swipe that started on nothing sends no flick.
		if(Input.touchCount > 0 && target[0] != null)
		{
				if(Input.GetTouch(0).phase == TouchPhase.Moved && !flicking)
				{
					delta_x = Input.GetTouch(0).deltaPosition.x;
					delta_y = Input.GetTouch(0).deltaPosition.y;
					// Compares squares to find the dominant axis before the 5-unit threshold; a
					// delta of (3, -8) is vertical and below -5, so it sends Down.
					if(delta_x*delta_x > delta_y*delta_y)// horizontal
						{
						if(delta_x > 5)
						{
							flicking = true;
							target[0].SendMessage ("OnFlick", "Right", SendMessageOptions.DontRequireReceiver);
						}
						else if(delta_x < -5)
						{
							flicking = true;
							target[0].SendMessage ("OnFlick", "Left", SendMessageOptions.DontRequireReceiver);
						}
						}
					else
						{
							if(delta_y > 5)// vertical
						{
							flicking = true;
							target[0].SendMessage ("OnFlick", "Up", SendMessageOptions.DontRequireReceiver);
						}
							else if(delta_y < -5)
						{
							flicking = true;
							target[0].SendMessage ("OnFlick", "Down", SendMessageOptions.DontRequireReceiver);
						}
					}
				}
		}
	}

	public void DualTouchCheck ()
	{
		if(Input.touchCount > 1)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				if ((Input.GetTouch(1).phase == TouchPhase.Moved))
					{
						// Rebuilds last frame's finger positions by subtracting deltaPosition, so
						// only this frame's change in spacing is measured.
						distance_before = Vector2.Distance(Input.GetTouch(0).position- Input.GetTouch(0).deltaPosition, Input.GetTouch(1).position -  Input.GetTouch(1).deltaPosition);
						distance_now = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
						if(distance_now > distance_before)
						{
							PinchManager.SendMessage("OnWide"  , (distance_now - distance_before), SendMessageOptions.DontRequireReceiver);
						}
						else if(distance_now < distance_before)
						{
							PinchManager.SendMessage("OnPinch" , (distance_before  -distance_now), SendMessageOptions.DontRequireReceiver);
						}
					}
			}
		}
	}
}
