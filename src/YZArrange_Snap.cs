/*
 * Every frame, in the editor too, sets local z to local y minus a tenth of Depth. When Snap is on,
 * it also floors x to a multiple of 1 and y to a multiple of 0.5.
 */
using UnityEngine;

[ExecuteInEditMode]
public class YZArrange_Snap : MonoBehaviour
{
    public float Depth;
    Collider2D[] col;
    float x_snap = 1f;
    float y_snap = 0.5f;
    public bool Snap = true;
    void Update()
    {
        if (Snap)
        {
            // z uses the unsnapped y: x 2.7, y 1.3 and Depth 2 become (2, 1, 1.1), and a negative
            // y such as -0.2 floors to -0.5.
            transform.localPosition = new Vector3(Mathf.FloorToInt(transform.localPosition.x / x_snap) * x_snap, Mathf.FloorToInt(transform.localPosition.y / y_snap) * y_snap, transform.localPosition.y - Depth * 0.1f);
        }
        else
        {
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.y - Depth * 0.1f);
        }
    }
}
