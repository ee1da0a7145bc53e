/*
 * Every frame, in the editor too, sets local z to local y minus a tenth of Depth; for example y 3
 * with Depth 5 gives z 2.5.
 */
using UnityEngine;

[ExecuteInEditMode]
public class YZArrange_Live : MonoBehaviour
{
    public float Depth;
    Collider2D[] col;
    float x_snap = 1f;
    float y_snap = 0.5f;
    public bool Snap = true;
    void Update()
    {
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.y - Depth * 0.1f);

    }

}
