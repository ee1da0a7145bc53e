// Stand-in for the device and social plug-ins (Ultimate Mobile's UM_Notifications and UM_Social as the game
// calls them, Android Native's PermissionsManager, SA_Singleton, SA_StatusBar, SA_Label, AndroidMessage):
// notifications, shares and messages print a line; the storage permission is granted once requested.
using System.Collections.Generic;
using UnityEngine;

namespace UnionAssets.FLE { public class FLE_Namespace { } } // the namespace that Option_window names; it uses nothing from it

public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T _instance;
    public static T instance
    {
        get
        {
            if (!_instance) _instance = new GameObject(typeof(T).Name).AddComponent<T>();
            return _instance;
        }
    }
    public static T Instance { get { return instance; } }
}

public class UM_Notifications : MonoBehaviour
{
    public static UM_Notifications me;
    public readonly List<string> Scheduled = new List<string>();
    void Awake() { me = this; }
    public void Noti(string text, int seconds) { Scheduled.Add(text); Engine.Print("Notification scheduled in " + seconds + " s: " + text); }
    public void CancelAll() { Scheduled.Clear(); Engine.Print("Notifications cancelled"); }
}

public class UM_Social : MonoBehaviour
{
    public static UM_Social me;
    void Awake() { me = this; }
    public void ScreenshotToFacebook() { Engine.Print("Share: screenshot to Facebook"); }
    public void ScreenshotToTwitter() { Engine.Print("Share: screenshot to Twitter"); }
    public void ScreenshotToSocial() { Engine.Print("Share: screenshot to the share sheet"); }
}

public enum AN_ManifestPermission { WRITE_EXTERNAL_STORAGE }

public class PermissionsManager : SA_Singleton<PermissionsManager>
{
    static HashSet<AN_ManifestPermission> granted = new HashSet<AN_ManifestPermission>();
    public static bool IsPermissionGranted(AN_ManifestPermission p) { return granted.Contains(p); }
    public void RequestPermissions(params AN_ManifestPermission[] ps)
    {
        foreach (var p in ps) { granted.Add(p); Engine.Print("Permission granted: " + p); }
    }
}

public static class SA_StatusBar
{
    public static string text = "";
}

public class SA_Label : MonoBehaviour
{
    public string text = "";
}

public class AndroidMessage
{
    public static AndroidMessage Create(string title, string message)
    {
        Engine.Print("Message: " + title + ": " + message);
        return new AndroidMessage();
    }
}
