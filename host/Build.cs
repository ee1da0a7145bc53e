// Scene building: what the Unity editor's scene files would hold, made in code.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Build
{
    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        if (parent != null) o.transform.parent = parent.transform;
        if (!active) o.SetActive(false);
        return o;
    }

    // A game component on an object of its own; its empty leaf fields are filled (see Fill).
    public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
    {
        return Fill(Obj(name, parent, active).AddComponent<T>());
    }

    static readonly Type[] leaves = {
        typeof(GameObject), typeof(UILabel), typeof(UISprite), typeof(UISlider), typeof(UI2DSprite), typeof(UIToggle),
        typeof(UIInput), typeof(UILocalize), typeof(UnityEngine.UI.Text), typeof(SA_Label), typeof(Animator), typeof(AudioSource),
        typeof(SpriteRenderer), typeof(Rigidbody), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(Collider2D), typeof(Collider),
        typeof(TweenAlpha), typeof(TweenColor), typeof(TweenPosition), typeof(TweenRotation), typeof(TweenScale) };

    static object Leaf(Type t, string name, GameObject parent)
    {
        if (t == typeof(Sprite)) return new Sprite(name);
        if (t == typeof(AudioClip)) return new AudioClip(name);
        if (t == typeof(RuntimeAnimatorController)) return new RuntimeAnimatorController(name);
        if (t == typeof(Texture2D) || t == typeof(Texture)) return new Texture2D(4, 4) { name = name };
        if (!leaves.Contains(t)) return null;
        var o = Obj(name, parent);
        if (t == typeof(GameObject)) return o;
        if (t == typeof(UILocalize)) o.AddComponent<UILabel>();
        if (t == typeof(UIInput)) { var i = o.AddComponent<UIInput>(); i.label = o.AddComponent<UILabel>(); return i; }
        return o.AddComponent(t == typeof(Collider2D) ? typeof(BoxCollider2D) : t);
    }

    // Gives each empty leaf field (objects, labels, sprites, sliders, clips, ...) a named child or a blank asset;
    // arrays of leaves get as many as the size asked for in `sizes` ("Field", n, ...). The game's own
    // components are never made here: a scene wires them itself.
    public static T Fill<T>(T c, params object[] sizes) where T : Component
    {
        var fields = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);
        foreach (var f in fields)
        {
            if (f.GetValue(c) != null) continue;
            if (f.FieldType.IsArray)
            {
                int at = Array.IndexOf(sizes, f.Name);
                if (at < 0) continue;
                int n = (int)sizes[at + 1];
                var et = f.FieldType.GetElementType();
                var arr = Array.CreateInstance(et, n);
                var holder = (et == typeof(GameObject) || leaves.Contains(et)) ? Obj(f.Name, c.gameObject) : null;
                for (int i = 0; i < n; i++) arr.SetValue(Leaf(et, f.Name + "_" + i, holder), i);
                f.SetValue(c, arr);
            }
            else
            {
                var v = Leaf(f.FieldType, f.Name, c.gameObject);
                if (v != null) f.SetValue(c, v);
            }
        }
        return c;
    }
}
