// Stand-in for Google Play sign-in and saved games (Android Native's GooglePlayConnection, GooglePlayManager,
// GooglePlaySavedGamesManager and Ultimate Mobile's UM_GameServiceManager / UM_GameService): sign-in always
// succeeds; snapshots are kept as files in a local folder and answered on the next frame.
using System;
using System.IO;
using UnityEngine;

public enum UM_ConnectionState { UNDEFINED, CONNECTING, CONNECTED, DISCONNECTED }
public enum GPConnectionState { STATE_UNCONFIGURED, STATE_DISCONNECTED, STATE_CONNECTING, STATE_CONNECTED }

public class GooglePlayConnectionResult
{
    public int code;
}

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
    public static GPConnectionState State = GPConnectionState.STATE_DISCONNECTED;
    public static event Action ActionPlayerConnected = delegate { };
    public static event Action ActionPlayerDisconnected = delegate { };
    public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived = delegate { };

    /// <summary>
    /// Sign-in completes inside this call and both events fire before it returns, while the Android
    /// plug-in's Connect only starts sign-in and reports the result later.
    /// </summary>
    public void Connect()
    {
        State = GPConnectionState.STATE_CONNECTED;
        GooglePlayManager.instance.player = new GP_Player { name = "Player" };
        Engine.Print("Google Play: signed in");
        ActionConnectionResultReceived(new GooglePlayConnectionResult());
        ActionPlayerConnected();
    }
    public void Disconnect()
    {
        State = GPConnectionState.STATE_DISCONNECTED;
        Engine.Print("Google Play: signed out");
        ActionPlayerDisconnected();
    }
}

public class GP_Player { public string name = ""; }

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
    public GP_Player player;
}

public class UM_GameServiceManager : SA_Singleton<UM_GameServiceManager>
{
    public UM_ConnectionState ConnectionSate
    {
        get { return GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED ? UM_ConnectionState.CONNECTED : UM_ConnectionState.DISCONNECTED; }
    }
    public void Connect() { GooglePlayConnection.instance.Connect(); }
}

public class UM_GameService : MonoBehaviour
{
    public static UM_GameService me;
    void Awake() { me = this; }
    public void ReportArchievement(string id) { Engine.Print("Game service: achievement " + id + " reported"); }
    public void ReportScore(int score) { Engine.Print("Game service: score " + score + " reported"); }
    public void Show_Board() { Engine.Print("Game service: leaderboard shown"); }
    public void Show_Arch() { Engine.Print("Game service: achievements shown"); }
}

public class GP_SnapshotMeta
{
    public string Title = "";
    public string Description = "";
    public long LastModifiedTimestamp;
}

public class GP_Snapshot
{
    public GP_SnapshotMeta meta = new GP_SnapshotMeta();
    public byte[] bytes = new byte[0];
}

public class GP_SpanshotLoadResult
{
    public bool IsSucceeded;
    public string Message = "";
    public GP_Snapshot Snapshot;
}

public class GP_SnapshotConflict
{
    public GP_Snapshot Snapshot;
    public GP_Snapshot ConflictingSnapshot;
    public void Resolve(GP_Snapshot s) { GooglePlaySavedGamesManager.instance.Write(s); }
}

public class GooglePlaySavedGamesManager : SA_Singleton<GooglePlaySavedGamesManager>
{
    // Where the snapshots are kept (the start puts it beside the PlayerPrefs file): one file each, with the
    // title, description, timestamp and the data in base 64 on four lines.
    public static string Folder;
    public static event Action<GP_SpanshotLoadResult> ActionGameSaveResult = delegate { };
    public static event Action<GP_SpanshotLoadResult> ActionGameSaveLoaded = delegate { };
    public static event Action<GP_SnapshotConflict> ActionConflict = delegate { };

    static string FileOf(string name) { return Path.Combine(Folder, name + ".snapshot"); }
    static bool Connected { get { return GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED; } }

    static GP_Snapshot Read(string name)
    {
        var l = File.ReadAllLines(FileOf(name));
        var s = new GP_Snapshot { bytes = Convert.FromBase64String(l[3]) };
        s.meta.Title = l[0]; s.meta.Description = l[1]; s.meta.LastModifiedTimestamp = long.Parse(l[2]);
        return s;
    }

    internal void Write(GP_Snapshot s)
    {
        Directory.CreateDirectory(Folder);
        File.WriteAllLines(FileOf(s.meta.Title), new[] { s.meta.Title, s.meta.Description, s.meta.LastModifiedTimestamp.ToString(), Convert.ToBase64String(s.bytes) });
        Engine.Print("Google Play: snapshot " + s.meta.Title + " saved");
        Engine.Later(() => ActionGameSaveResult(new GP_SpanshotLoadResult { IsSucceeded = true, Message = "Saved", Snapshot = s }));
    }

    /// <summary>
    /// The image and playedTime arguments are ignored here; Google Play stores them with the
    /// snapshot as its cover image and played time.
    /// </summary>
    public void CreateNewSnapshot(string name, string description, Texture2D image, byte[] data, long playedTime)
    {
        var s = new GP_Snapshot { bytes = data };
        s.meta.Title = name; s.meta.Description = description;
        // Ticks count 100 ns units from year 1, whereas Google Play's last-modified time is in
        // milliseconds since 1970.
        s.meta.LastModifiedTimestamp = DateTime.UtcNow.Ticks;
        if (!Connected) { Engine.Later(() => ActionGameSaveResult(new GP_SpanshotLoadResult { Message = "Not signed in" })); return; }
        // Any save under a name that already has a file comes back as a conflict here; Google Play
        // raises one only when stored versions of a snapshot disagree.
        if (File.Exists(FileOf(name)))
        {
            var stored = Read(name);
            Engine.Later(() => ActionConflict(new GP_SnapshotConflict { Snapshot = s, ConflictingSnapshot = stored }));
            return;
        }
        Write(s);
    }

    public void LoadSpanshotByName(string name)
    {
        var r = new GP_SpanshotLoadResult();
        if (!Connected) r.Message = "Not signed in";
        else if (!File.Exists(FileOf(name))) r.Message = "Snapshot " + name + " not found";
        else { r.Snapshot = Read(name); r.IsSucceeded = true; r.Message = "Loaded"; }
        Engine.Print("Google Play: load " + name + ": " + r.Message);
        Engine.Later(() => ActionGameSaveLoaded(r));
    }

    public void DeleteSpanshotByName(string name)
    {
        if (Connected && File.Exists(FileOf(name))) File.Delete(FileOf(name));
    }
}
