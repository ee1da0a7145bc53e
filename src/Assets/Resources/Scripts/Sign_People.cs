/*
 * On Start, picks a random animation Type from 0 to 5. It also gives a 10% chance of
 * PersonType.Up, which shows the warning object; otherwise the person is Normal.
 */
using UnityEngine;

public class Sign_People : MonoBehaviour 
{
	public PersonType PT;
	public Animator anim;
	public GameObject warning;

	public void Start()
	{
		Visual_Change ();
	}
	public void Change()
	{
		if(PT == PersonType.Up)
			warning.SetActive (true);
		else
			warning.SetActive (false);
	}
	public void Visual_Change()
	{
		anim.SetInteger ("Type", Random.Range(0, 6));

		if(Random.Range (0, 100) < 10)
		{
			PT = PersonType.Up;
		}
		else
		{
			PT = PersonType.Normal;
		}
		Change ();
	}
}
