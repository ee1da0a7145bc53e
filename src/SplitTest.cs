/*
 * Start splits Key at each '/' into A_parts; the leading slash makes the first element empty.
 */
using UnityEngine;

public class SplitTest : MonoBehaviour
{


    public string[] A_parts;

    public string Key = "/1231/2342342/23/423/423/42/342/34/234/23/42/342/34/234/234/234/23/42/34/234/234/234/2/342/34/234/234/2/42/34/234/23424/34/24/23424/3";


    void Start()
    {
        A_parts = Key.Split('/');
    }



}
