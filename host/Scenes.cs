// The scene table: each scene the code loads by name, built as its Unity scene would be.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    public static void Register()
    {
        Engine.Scenes["Splash"] = Splash;
        Engine.Scenes["00_Dalnenia_Title"] = Engine.Scenes["Title"] = Title;
        Engine.Scenes["Prolouge"] = Engine.Scenes["Prolouge_JP"] = () => Lobby(true);
        Engine.Scenes["02_Loading_to_Play"] = LoadingScreen;
        Engine.Scenes["Ending"] = Engine.Scenes["Ending_JP"] = Ending;
        Engine.Scenes["Minigame_1"] = SignGame;
        RegisterSmall();
        MainScene.Register();
    }

    // What the title scene holds and keeps across scene loads (DontDestroyOnLoad in their own Awake, or here
    // for the plug-ins' objects); a second copy destroys itself, as in Unity. The other scenes that use them
    // hold them too, so that each can also be started on its own.
    public static void Common()
    {
        var sm = Build.Add<SoundManager>("SoundManager");
        Build.Fill(sm, "CH", 10, "event_Sound", 1, "action_Sound", 1);
        var gd = Build.Add<GameData>("GameData");
        Build.Fill(gd, "Player_Animators", 30, "Desk", 16, "PC", 16, "Chair", 16, "Cushion", 11, "Figure", 16, "NameTag", 16,
            "Funiture", 21, "Funiture_Wall", 21, "Place", 21, "Ground", 21, "Wall", 21, "Company", 10, "County", 7,
            "Effects", 1, "Click_EF", 5, "effect_Basic", 5);
        gd.coins = Coins("coins", gd.gameObject); gd.crystals = Coins("crystals", gd.gameObject); gd.likes = Coins("likes", gd.gameObject);
        foreach (var c in gd.coins.Concat(gd.crystals).Concat(gd.likes)) c.gameObject.SetActive(false);
        Build.Obj("GoogleSavedGames").AddComponent<GoogleSavedGames>().Screenshot = new Texture2D(4, 4) { name = "Screenshot" };
        if (!UM_Ad.me)
        {
            var um = Build.Obj("UltimateMobile");
            um.AddComponent<UM_Ad>(); um.AddComponent<UM_Billing>(); um.AddComponent<UM_Notifications>();
            um.AddComponent<UM_Social>(); um.AddComponent<UM_GameService>();
            Object.DontDestroyOnLoad(um);
        }
    }

    static Coin[] Coins(string name, GameObject parent)
    {
        var holder = Build.Obj(name, parent);
        var list = new Coin[5];
        for (int i = 0; i < list.Length; i++) list[i] = Build.Add<Coin>(name + "_" + i, holder);
        return list;
    }

    static void Splash()
    {
        Build.Obj("Splash").AddComponent<SystemLanguageSelector>();
        var go = Build.Obj("GoToTitle").AddComponent<TimetoGotoScene>();
        go.SceneName = "00_Dalnenia_Title";
    }

    static void Off(params Object[] os)
    {
        foreach (var o in os) (o as GameObject ?? ((Component)o).gameObject).SetActive(false);
    }

    static UILabel Label(string name, GameObject parent) { return Build.Obj(name, parent).AddComponent<UILabel>(); }

    // The title and the prologue: the prologue plays the cartoon (CuttoonScene) and has no quit panel.
    static Lobby Lobby(bool cartoon)
    {
        Common();
        var l = Build.Obj(cartoon ? "Prolouge" : "Lobby").AddComponent<Lobby>();
        l.CuttoonScene = cartoon;
        Build.Fill(l, "Places", 4, "Walls", 2);
        Off(l.FadeOut, l.Normal, l.Quit_Panel);
        if (cartoon) { Object.DestroyImmediate(l.Quit_Panel); l.Quit_Panel = null; }
        return l;
    }

    // A cartoonist at a desk: effects hidden, chat label in its balloon (code reads Chat.transform.parent).
    static Character Chara(string name, GameObject parent)
    {
        var c = Build.Obj(name, parent).AddComponent<Character>();
        c.Chat = Label("Chat", Build.Obj("Ballon", c.gameObject, false));
        Build.Fill(c);
        Off(c.label_Plus, c.levelUp, c.event_pungsun, c.Critical_ballon);
        return c;
    }

    static void Title()
    {
        Lobby(false);
        var room = Build.Obj("Characters");
        for (int i = 0; i < 3; i++)
        {
            var c = Chara("Title_CH_" + i, room);
            c.transform.position = new Vector3(2 * i - 2, 0, 0);
            c.gameObject.AddComponent<Title_CH>().CH = c;
            Build.Fill(c.gameObject.AddComponent<CharacterSetting>());
        }
    }

    static void LoadingScreen()
    {
        Common();
        var l = Build.Add<Loading>("Loading");
        l.SceneName = "03_Play";
        l.Loading_Images.enabled = l.Loading_text.enabled = false;
        l.Loading_text.gameObject.AddComponent<UILabel>().text = "Loading";
    }

    static void Ending()
    {
        Common();
        var e = Build.Fill(Build.Add<FinalEndding>("FinalEndding"), "Histroys", 30);
        Off(e.Popup_window, e.FadeOut);
    }

    // The signing mini-game: fans queue up (SP), taps and flicks reach the game's object through SimpleTouch.
    static void SignGame()
    {
        Common();
        Build.Obj("Main Camera").AddComponent<Camera>();
        Build.Obj("VideoAD").AddComponent<VideoAD>();
        Build.Obj("SimpleTouch").AddComponent<SimpleTouch>().target = new GameObject[2];
        var m = Build.Obj("Minigame").AddComponent<MiniGame_Sign>();
        var fs = m.finalScreen = Build.Obj("finalScreen", m.gameObject, false);
        m.final_score_label = Label("final_score_label", fs);
        m.best_score_label = Label("best_score_label", fs);
        m.newRecord = Build.Obj("newRecord", fs);
        m.CrystalReplay_btn = Build.Obj("CrystalReplay_btn", fs);
        m.AD_Replay_btn = Build.Obj("AD_Replay_btn", fs);
        m.chat_label = Label("chat_label", m.Chat = Build.Obj("Chat", m.gameObject, false));
        m.warning_chat = Label("warning_chat", m.warning_chat_obj = Build.Obj("warning_chat_obj", m.gameObject, false));
        var line = Build.Obj("Fans");
        m.SP = new Sign_People[5];
        m.First_Position = new Vector3[m.SP.Length];
        for (int i = 0; i < m.SP.Length; i++)
        {
            m.SP[i] = Build.Add<Sign_People>("Fan_" + i, line);
            m.SP[i].transform.position = new Vector3(1.5f * i, 0, 0);
        }
        Build.Fill(m, "Time_Count", 4);
        Off(m.Flash, m.warning, m.warning_sign);
        Off(m.Time_Count);
    }
}
