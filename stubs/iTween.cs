// Stand-in for iTween (Bob Berkebile's tween plug-in): MoveTo places the object at the target at once;
// shakes and fades leave nothing behind.
using System.Collections;
using UnityEngine;

/// <summary>
/// Hash pairs alternating arguments into a table, which MoveTo reads to set the position
/// immediately, whereas iTween animates the move over the given time.
/// </summary>
public class iTween
{
    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    static float F(object o) { return System.Convert.ToSingle(o); }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        if (!target) return;
        bool local = args.ContainsKey("islocal") && (bool)args["islocal"];
        Vector3 p = local ? target.transform.localPosition : target.transform.position;
        if (args.ContainsKey("position")) p = args["position"] is Transform t ? t.position : (Vector3)args["position"];
        if (args.ContainsKey("x")) p.x = F(args["x"]);
        if (args.ContainsKey("y")) p.y = F(args["y"]);
        if (args.ContainsKey("z")) p.z = F(args["z"]);
        if (local) target.transform.localPosition = p; else target.transform.position = p;
    }
    public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position)); }
    public static void ShakePosition(GameObject target, Hashtable args) { }
    public static void FadeTo(GameObject target, Hashtable args) { }
    public static void Stop(GameObject target) { }
    public static void Stop() { }
}
