// The parts that no scene name reaches, each in a small scene named after its class (a few share one).
using UnityEngine;

public static partial class Scenes
{
    static void RegisterSmall()
    {
        foreach (var n in "Follow YZArrange_Live YZArrange_Snap TweenAlpahaEnabler TweenColorEnabler TweenPositionEnabler TweenRotationEnabler TweenScaleEnabler StringCutter SplitTest Coin".Split(' '))
            Engine.Scenes[n] = SmallParts;
        Engine.Scenes["SimpleTouch"] = Engine.Scenes["Test_Receiver"] = Touches;
        Engine.Scenes["MiniClient"] = MiniClient;
        Engine.Scenes["Minigame_BeerDrink"] = BeerDrink;
        Engine.Scenes["MiniGame_SaveRotate"] = () => Build.Add<MiniGame_SaveRotate>("MiniGame_SaveRotate").rotateRate = 0.5f;
        Engine.Scenes["GoogleSavedGames_Test"] = () => Build.Add<GoogleSavedGames_Test>("GoogleSavedGames_Test").avatar.AddComponent<Renderer>();
        Engine.Scenes["NeedHonorWindow"] = NeedHonor;
    }

    static void Tweened<T, E>(GameObject o) where T : UITweener where E : MonoBehaviour
    {
        o.AddComponent<T>().enabled = false;
        o.AddComponent<E>();
    }

    // A target that snaps to the grid with a follower; a depth-sorted object; coins, one fallen off the screen;
    // a cartoonist whose pop-ups replay their tweens when shown again; StringCutter and SplitTest.
    static void SmallParts()
    {
        Common();
        var snap = Build.Obj("Snap").AddComponent<YZArrange_Snap>();
        snap.transform.position = new Vector3(1.3f, 0.7f, 0);
        snap.Depth = 1;
        var f = Build.Obj("Follow").AddComponent<Follow>();
        f.target = snap.transform;
        f.transform.position = new Vector3(3, 3, 0);
        var live = Build.Obj("Live").AddComponent<YZArrange_Live>();
        live.transform.position = new Vector3(0.3f, 2, 0);
        live.Depth = 2;
        Build.Add<Coin>("Coin_0");
        Build.Add<Coin>("Coin_1").transform.position = new Vector3(0, -9, 0);
        var c = Chara("Character", null);
        Tweened<TweenAlpha, TweenAlpahaEnabler>(c.label_Plus.gameObject);
        Tweened<TweenScale, TweenScaleEnabler>(c.levelUp);
        Tweened<TweenRotation, TweenRotationEnabler>(c.event_pungsun);
        Tweened<TweenColor, TweenColorEnabler>(c.Critical_ballon);
        Tweened<TweenPosition, TweenPositionEnabler>(c.Chat.transform.parent.gameObject);
        Build.Add<StringCutter>("StringCutter");
        Build.Add<SplitTest>("SplitTest");
    }

    static void Touches()
    {
        Build.Obj("Main Camera").AddComponent<Camera>();
        Build.Obj("SimpleTouch").AddComponent<SimpleTouch>().target = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            var r = Build.Obj("Ball_" + i).AddComponent<Test_Receiver>();
            r.rigidbodySelf = r.gameObject.AddComponent<Rigidbody>();
        }
    }

    static void MiniClient()
    {
        var m = Build.Fill(Build.Add<MiniClient>("MiniClient"), "Time_Count", 4);
        Off(m.Flash);
        Off(m.Time_Count);
    }

    static void BeerDrink()
    {
        var b = Build.Obj("Minigame_BeerDrink").AddComponent<Minigame_BeerDrink>();
        b.Limit_time = 30;
        b.hp = b.hp_max = 100;
        b.Player_Per = 25;
        b.Enemy_Per = 10;
        Off(Build.Fill(b).Clean_BTN);
    }

    // The honor-needed popup reads MainPublisher.me.NeedHonor, which a colony purchase sets: a bare
    // MainPublisher (inactive, never woken) holds the first company's need.
    static void NeedHonor()
    {
        var mp = Build.Obj("MainPublisher", null, false).AddComponent<MainPublisher>();
        mp.NeedHonor = IxveRoData.Colony_NeedHonor[0, 0];
        MainPublisher.me = mp;
        Build.Add<NeedHonorWindow>("NeedHonorWindow");
    }
}
