/*
 * Has CH play Fin again and again at random whole-second gaps: first after 1 to 4 seconds, then
 * every 2 to 9 seconds.
 */
using UnityEngine;

public class Title_CH : MonoBehaviour
{
    public Character CH;

    void Start()
    {
        Invoke("Fin", Random.Range(1, 5));
    }

    public void Fin()
    {
        CH.Fin();
        Invoke("Fin", Random.Range(2, 10));
    }
	
}
