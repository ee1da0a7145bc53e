using UnityEngine;

public class Follow : MonoBehaviour {
	public Transform target;
	private Vector3 distance;
	
	// Use this for initialization
	void Start () 
	{
		distance = new Vector3(
			transform.position.x - target.position.x,
			transform.position.y - target.position.y,
			transform.position.z - target.position.z);
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.position = target.position + distance;
	}
}
