/*
 * Test harness for Google Play saved games: it keeps one persistent instance, shows the connection
 * state in labels, and saves or loads three snapshots, Merged_Data_A, B and C, in sequence.
 * Data_Merge captures the screen and saves A from Save_A_Label, and each successful save callback
 * then saves the next snapshot, tracked by Data_Save_Step. Merged_Data_Load starts the matching
 * load chain, where Data_Step drives appending B and C to LoadLabel. Conflicts are settled by
 * keeping the snapshot modified last.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text;

public class GoogleSavedGames_Test : MonoBehaviour {

	/// <summary>
	/// Set by the first Awake; any later copy destroys itself so only one object handles the static
	/// events.
	/// </summary>
	private static GoogleSavedGames_Test instance;

	public GameObject avatar;
	private Texture defaulttexture;

	public SA_Label playerLabel;
	public Text Save_A_Label;
	public Text Save_B_Label;
	public Text Save_C_Label;
	public Text LoadLabel;
	public Text DebugLabel;

	public string Merged_SaveDate_A;
	public string Merged_SaveDate_B;
	public string Merged_SaveDate_C;

	private Texture2D Screenshot;
	private string description;
	private long TotalPlayedTime;

	public string[] Merged_SaveDate_A_Parts;
	public string[] Merged_SaveDate_B_Parts;
	public string[] Merged_SaveDate_C_Parts;

	/// <summary>
	/// Position in the load chain: 0 expects A, 1 expects B, 2 expects C. Any failed load resets it
	/// to 0.
	/// </summary>
	public int Data_Step;
	/// <summary>
	/// Position in the save chain, advanced by ActionGameSaveResult after each successful save.
	/// </summary>
	public int Data_Save_Step;
	public int ParseNumber = 1;
	public int ParseNumber_B = 1;
	public int ParseNumber_C = 1;

	public static GoogleSavedGames_Test Instance {
		get {
			return instance;
		}
	}

	private void Awake() {  
		if (instance) {
			DestroyImmediate(gameObject);
			return;
		}
		instance = this;
		// Survives scene loads, so callbacks for a running save or load chain still have a
		// receiver.
		DontDestroyOnLoad(gameObject);
	}
	
	// Use this for initialization
	void Start () {
        playerLabel.text = "Player Disconnected";
        defaulttexture = avatar.GetComponent<Renderer>().material.mainTexture;

		//Listening for connection result event
		GooglePlayConnection.ActionPlayerConnected += OnPlayerConnected;
		GooglePlayConnection.ActionPlayerDisconnected += OnPlayerDisconnected;
		GooglePlayConnection.ActionConnectionResultReceived += OnConnectionResult;
		GooglePlaySavedGamesManager.ActionGameSaveLoaded += ActionGameSaveLoaded;
		GooglePlaySavedGamesManager.ActionConflict += ActionConflict;
		
		// Events raised before subscribing are missed, so an already connected session is handled
		// directly.
		if(GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
			OnPlayerConnected();
		}
	}

    /// <summary>
    /// Toggles the connection: disconnects when connected, otherwise connects through the UM game
    /// service manager.
    /// </summary>
    public void ConncetButtonPress()
    {
        DebugLabel.text += "\n GooglePlayManager State  -> " + GooglePlayConnection.State.ToString();

        if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
        {
            SA_StatusBar.text = "Disconnecting from Play Service...";
            GooglePlayConnection.Instance.Disconnect();
        }
        else
        {
            SA_StatusBar.text = "Connecting to Play Service...";
            UM_GameServiceManager.Instance.Connect();
        }
    }
    private void ActionGameSaveLoaded(GP_SpanshotLoadResult result)
    {
        DebugLabel.text += "\n ActionGameSaveLoaded: " + result.Message;
        
        if (result.IsSucceeded)
        {
            DebugLabel.text += "\n Snapshot.Title: " + result.Snapshot.meta.Title;
            DebugLabel.text += "\n Snapshot.Description: " + result.Snapshot.meta.Description;
            AndroidMessage.Create("Snapshot Loaded", "Data: " + System.Text.Encoding.UTF8.GetString(result.Snapshot.bytes));


            // The first result replaces LoadLabel's text and requests B; B and C are appended, so
            // after the chain the label holds A, B and C in order.
            if (Data_Step == 0)
            {
                LoadLabel.text = System.Text.Encoding.UTF8.GetString(result.Snapshot.bytes);
                Data_Step = 1;
                GooglePlaySavedGamesManager.instance.LoadSpanshotByName("Merged_Data_B");
            }
            else if (Data_Step == 1)
            {
                LoadLabel.text += System.Text.Encoding.UTF8.GetString(result.Snapshot.bytes);
                Data_Step = 2;
                GooglePlaySavedGamesManager.instance.LoadSpanshotByName("Merged_Data_C");
            }
            else if (Data_Step == 2)
            {
                LoadLabel.text += System.Text.Encoding.UTF8.GetString(result.Snapshot.bytes);
                Data_Step = 0;
            }
        }
        else
        {
            Data_Step = 0;
        }
        SA_StatusBar.text = "Games Loaded: " + result.Message;
    }
    /// <summary>
    /// Unsubscribes first and re-subscribes only just before requesting the next snapshot, so the
    /// handler is attached once per pending save and is detached after C or after a failure.
    /// </summary>
    private void ActionGameSaveResult(GP_SpanshotLoadResult result)
    {
        GooglePlaySavedGamesManager.ActionGameSaveResult -= ActionGameSaveResult;


        DebugLabel.text += "\n ActionGameSaveResult: " + result.Message;

        if (result.IsSucceeded)
        {
            SA_StatusBar.text = "Games Saved: " + result.Snapshot.meta.Title;
            if (Data_Save_Step == 0)
            {
                GooglePlaySavedGamesManager.ActionGameSaveResult += ActionGameSaveResult;
                Data_Save_Step = 1;
                // B and C reuse the description, screenshot and played time captured in
                // Data_Merge.
                GooglePlaySavedGamesManager.instance.CreateNewSnapshot("Merged_Data_B", description, Screenshot, Encoding.UTF8.GetBytes(Save_B_Label.text), TotalPlayedTime);
            }
            else if (Data_Save_Step == 1)
            {
                GooglePlaySavedGamesManager.ActionGameSaveResult += ActionGameSaveResult;
                Data_Save_Step = 2;
                GooglePlaySavedGamesManager.instance.CreateNewSnapshot("Merged_Data_C", description, Screenshot, Encoding.UTF8.GetBytes(Save_C_Label.text), TotalPlayedTime);
            }
            else if (Data_Save_Step == 2)
            {
                Data_Save_Step = 0;
            }
        }
        else
        {
            Data_Save_Step = 0;
            SA_StatusBar.text = "Games Save Failed";
        }

        AndroidMessage.Create("Game Save Result", SA_StatusBar.text);
    }

    private void ActionConflict(GP_SnapshotConflict result)
    {
        DebugLabel.text += "\n Conflict Detected: ";
        
        GP_Snapshot snapshot = result.Snapshot;       //the current snapshot being uploaded to the server
        GP_Snapshot conflictSnapshot = result.ConflictingSnapshot; //the conflicting snapshot that was on the server.

        // Resolve between conflicts by selecting the newest of the conflicting snapshots.
        GP_Snapshot mResolvedSnapshot = snapshot;

        //Resolving the conflict using the last modifided data.
        //That means the snapshot with the newest modificaiton date will be saved to the cloud.
        if (snapshot.meta.LastModifiedTimestamp < conflictSnapshot.meta.LastModifiedTimestamp)
        {
            mResolvedSnapshot = conflictSnapshot;
        }

        // Resolve receives the snapshot with the later timestamp; on a tie the snapshot being
        // uploaded wins.
        result.Resolve(mResolvedSnapshot);
    }

    private void OnPlayerDisconnected()
    {
        SA_StatusBar.text = "Player Disconnected";
        playerLabel.text = "Player Disconnected";

    }
    
    private void OnPlayerConnected()
    {
        SA_StatusBar.text = "Player Connected";

            playerLabel.text = GooglePlayManager.instance.player.name;
        
    }
    
    private void OnConnectionResult(GooglePlayConnectionResult result) {
        SA_StatusBar.text = "ConnectionResul:  " + result.code.ToString();
        DebugLabel.text += "\n" + result.code.ToString();
    }
    public void Data_Merge()
    {
        // Full-screen capture for the snapshot cover image; the previous texture is destroyed
        // first so repeated saves do not pile up textures.
        int width = Screen.width;
        int height = Screen.height;
        Destroy(Screenshot);
        Screenshot = new Texture2D(width, height, TextureFormat.RGB24, false);
        // ReadPixels copies from the currently active render target, and Apply uploads the pixels
        // to the texture.
        Screenshot.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        Screenshot.Apply();
        
        //Time that user played our game in millasecods. Usually should be send whith snashot data as addtionl info.
        TotalPlayedTime = 20000;
        
        // The save description records the local time of the request.
        description = "Modified data at: " + DateTime.Now.ToString("MM/dd/yyyy H:mm:ss");
        // Subscribed here; ActionGameSaveResult detaches itself and re-attaches for B and C.
        GooglePlaySavedGamesManager.ActionGameSaveResult += ActionGameSaveResult;
        GooglePlaySavedGamesManager.instance.CreateNewSnapshot("Merged_Data_A", description, Screenshot, Encoding.UTF8.GetBytes(Save_A_Label.text), TotalPlayedTime);

       AndroidMessage.Create ("Result","New Game Save Request");
    }

  	/// <summary>
  	/// Starts the load chain at A; Data_Step must be 0 here for the three results to be handled in
  	/// order.
  	/// </summary>
  	public void Merged_Data_Load()
    {
        GooglePlaySavedGamesManager.instance.LoadSpanshotByName("Merged_Data_A");
    }
}
