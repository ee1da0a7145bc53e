// Stand-in for NGUI (Tasharen's UI plug-in): labels, sprites, sliders, toggles, inputs, localization
// keys and the tweens, keeping their values; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName = "";
    public float fillAmount = 1f;
}

public class UI2DSprite : UIWidget
{
    public Sprite sprite2D;
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UIToggle : MonoBehaviour
{
    public bool value;
    public void OnClick() { value = !value; }
}

public class UIInput : MonoBehaviour
{
    public UILabel label;
    string text = "";
    public string value
    {
        get { return text; }
        set { text = value ?? ""; if (label != null) label.text = text; }
    }
}

// Sets the UILabel on its object to the key's text when enabled, and when the key changes while enabled.
public class UILocalize : MonoBehaviour
{
    string key_ = "";
    public string key
    {
        get { return key_; }
        set { key_ = value; if (isActiveAndEnabled) OnLocalize(); }
    }
    void OnEnable() { OnLocalize(); }
    void OnLocalize()
    {
        var l = GetComponent<UILabel>();
        if (l != null && !string.IsNullOrEmpty(key_)) l.text = Localization.Get(key_);
    }
}

public static class Localization
{
    // The loaded texts; a key with no text stands for itself.
    public static readonly Dictionary<string, string> dictionary = new Dictionary<string, string>();
    public static string Get(string key)
    {
        string v;
        return key != null && dictionary.TryGetValue(key, out v) ? v : key;
    }
}

public class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public float tweenFactor;
    public void Reset() { tweenFactor = 0f; }
    void Update() { if (duration > 0 && tweenFactor < 1f) tweenFactor = System.Math.Min(1f, tweenFactor + Time.deltaTime / duration); }
}

public class TweenAlpha : UITweener { }
public class TweenColor : UITweener { }
public class TweenPosition : UITweener { }
public class TweenRotation : UITweener { }
public class TweenScale : UITweener { }
