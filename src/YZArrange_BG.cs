/*
 * Holds a Depth value and two snap sizes and has no methods of its own.
 */
using UnityEngine;

public class YZArrange_BG : MonoBehaviour
{

    public float Depth;
    float x_snap = 1f;
    float y_snap = 0.5f;
}
