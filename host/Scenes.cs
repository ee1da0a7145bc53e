// The scene table: each scene the code loads by name, built as its Unity scene would be.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    public static void Register()
    {
        Engine.Scenes["Splash"] = Splash;
        MainScene.Register();
    }

    // What the title scene holds and keeps across scene loads (DontDestroyOnLoad in their own Awake, or here
    // for the plug-ins' objects); a second copy destroys itself, as in Unity.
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
        Build.Add<GoogleSavedGames>("GoogleSavedGames");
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
}
