// The main game scene "03_Play" (the one Loading opens), built as its Unity scene would be.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

// A button whose press calls a method on a script of another object, as NGUI's UIButton onClick does.
public class Relay : MonoBehaviour
{
    /// <summary>
    /// The script that receives the message. Play sets this and `call` on the DB mode button before
    /// any click.
    /// </summary>
    public Component to;
    public string call;
    /// <summary>
    /// SendMessage runs the method named `call` on every script of `to`'s GameObject, not only on
    /// `to` itself.
    /// </summary>
    public void OnClick() { to.SendMessage(call); }
}

/// <summary>
/// Register puts Play into Engine.Scenes under 03_Play, so loading that name runs Play.
/// </summary>
public static class MainScene
{
    public static void Register() { Engine.Scenes["03_Play"] = Play; }

    /// <summary>
    /// Index k here is the Category_Number and Tap_Number of the personal tabs and items. Each name
    /// plus _Items must be a field of Personal_Item_Category, since Set looks it up by string.
    /// </summary>
    static readonly string[] Personal = { "PC", "Desk", "Chair", "Cushion", "Figure", "NameTag" };
    /// <summary>
    /// Parallel to InteriorNames: Interior[k] plus _Items names the Interior_Item_Category field,
    /// and InteriorNames[k] names the objects, so both arrays keep the same length and order.
    /// </summary>
    static readonly string[] Interior = { "Place", "Ground", "Wall", "Ground_Furniture", "Wall_Furniture" };
    static readonly string[] InteriorNames = { "Office", "Floor", "Wallpaper", "Furniture", "WallFurniture" };

    // The tutorial's 18 steps (one for each IxveRoData.Tutorial_honor): what each one's end calls, in order.
    static readonly string[] Tutorial = {
        "UnLock Personal_Item_Open", "UnLock Personal_Desk_Open", "UnLock Personal_Chair_Open", "GoFurnitureAndOpen",
        "GoFurniture_Ground", "UnLock Personal_Figure_Open", "UnLock GoQuest", "UnLock GoFurniture", "UnLock GoPlace",
        "UnLock SecendPerson", "UnLock GoFurniture", "UnLock Personal_Item_Open", "UnLock GoCountry", "UnLock ReviewOpen",
        "GoQuest DunGeon999Down", "GoCountry BonksikDown", "ReviewOpen WeddingrunDown", "GoFurniture GoyangDown" };

    // The links that the stories of cartoonists 1 to 9, told when each is hired, end in.
    static readonly string[] HiredLinks = {
        "Pihea", "Masatoggi", "SoSo", "WonyFrame", "DingoFriends", "DotomchiDown", "WhyDungeonDown", "YongsaDown", "BigBareDown" };

    /// <summary>
    /// Every part made through this has its empty leaf fields filled by Build.
    /// </summary>
    static T Add<T>(string name, GameObject parent, bool active = true) where T : Component { return Build.Add<T>(name, parent, active); }
    /// <summary>
    /// Runs make for 0 to n-1 at once, because ToArray forces it. Null results stay in place, and
    /// an n of 0 gives an empty array.
    /// </summary>
    static T[] Many<T>(int n, Func<int, T> make) { return Enumerable.Range(0, n).Select(make).ToArray(); }
    /// <summary>
    /// Looks up a public field by name. An unknown name gives a null FieldInfo, and the call then
    /// throws.
    /// </summary>
    static void Set(object o, string field, object v) { o.GetType().GetField(field).SetValue(o, v); }

    /// <summary>
    /// Only the transforms move; each component stays on its own GameObject.
    /// </summary>
    static void Into(GameObject parent, params Component[] cs)
    {
        foreach (var c in cs) c.transform.parent = parent.transform;
    }

    // Each leaf in a box of its own: the code shows and hides `leaf.transform.parent`.
    static void Box(params Component[] leaves)
    {
        // The box is named after the leaf plus _Box and sits under the leaf's old parent, so the
        // leaf goes one level deeper. The leaf must already have a parent.
        foreach (var l in leaves) Into(Build.Obj(l.name + "_Box", l.transform.parent.gameObject), l);
    }

    // The script's GameObject fields (popups, warnings, marks) start hidden but those kept; a bare one says its name.
    static void Hide(Component c, params string[] keep)
    {
        // Only public instance fields typed GameObject are looked at; labels and other components
        // are left alone.
        foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.FieldType == typeof(GameObject)))
        {
            var o = (GameObject)f.GetValue(c);
            if (o == null) continue;
            // A childless object holding nothing but its Transform gets a UILabel with the field
            // name, so it shows something when opened.
            if (o.transform.childCount == 0 && o.GetComponents<Component>().Length == 1) o.AddComponent<UILabel>().text = f.Name;
            // A name in keep that matches no field has no effect.
            if (!keep.Contains(f.Name)) o.SetActive(false);
        }
    }

    /// <summary>
    /// `open` sets both UnLock and whether the Lock overlay shows. The callers here open the first
    /// tab of each list.
    /// </summary>
    static Tap_button Tab(string name, GameObject parent, int category, int number, bool open)
    {
        var t = Add<Tap_button>(name, parent);
        t.Category_Number = category;
        t.Tap_Number = number;
        t.UnLock = open;
        t.Lock.SetActive(!open);
        return t;
    }

    /// <summary>
    /// `finish` is split on spaces: "GoQuest DunGeon999Down" gives GoQuest and DunGeon999Down, and
    /// "FirstCartoonist" leaves the second method empty. Words after the second are dropped.
    /// </summary>
    static Scenario Story(string name, GameObject parent, int speaker, string finish, bool tutorial)
    {
        var s = Add<Scenario>(name, parent);
        var m = finish.Split(' ');
        // Two lines, both from the same speaker. Tutorial steps show item 1 and stay Normal, while
        // other stories go from Suprise to Fin.
        s.SpeakerNumber = new[] { speaker, speaker };
        s.ShowItem_Number = new[] { tutorial ? 1 : 0, 0 };
        s.SpeakerAction = new[] { tutorial ? SpeakerAction.Normal : SpeakerAction.Suprise, tutorial ? SpeakerAction.Normal : SpeakerAction.Fin };
        s.FinishEventMethod = m[0];
        s.FinishEventMethod_2 = m.Length > 1 ? m[1] : "";
        s.Tutorial = tutorial;
        s.Last_Item.SetActive(false);
        return s;
    }

    /// <summary>
    /// Builds in order: Common's lasting objects, the tab windows and their lists, the floor,
    /// popups and story, and then MainPublisher, which is wired to all of them.
    /// </summary>
    static void Play()
    {
        Scenes.Common();
        Build.Obj("Main Camera").AddComponent<Camera>();
        var ui = Build.Obj("UI");
        // Index i is the window of main tab i: cartoonists go on 0, personal on 1, interior on 2
        // and colony on 4.
        var tabs = Many(5, i => Build.Obj(new[] { "Tap_Cartoonists", "Tap_Personal", "Tap_Interior", "Tap_Quest", "Tap_Colony" }[i], ui));

        // Personal items: six categories, items numbered from 1 up to the length of each one's stat table.
        var pc = Add<Personal_Item_Category>("Personal", tabs[1]);
        // Each category gets as many slots as its stat table has entries, so a table of 16 gives
        // slots 0 to 15 with items 1 to 15.
        int[] statLength = { IxveRoData.Speed_PerPC.Length, IxveRoData.Speed_PerDesk.Length, IxveRoData.Critical_PerChair.Length,
            IxveRoData.MaxFiverTime_PerCushion.Length, IxveRoData.Honor_PerFigure.Length, IxveRoData.Advantage_PerNameTag.Length };
        pc.Tap_windows = Many(6, k => Build.Obj(Personal[k] + "_List", pc.gameObject));
        pc.Tap_btns = Many(6, k => Tab("Tab_" + Personal[k], pc.gameObject, 1, k, k == 0));
        for (int k = 0; k < 6; k++)
            Set(pc, Personal[k] + "_Items", Many(statLength[k], i =>
            {
                // Slot 0 stays null, so the array index equals Item_Number.
                if (i == 0) return null;
                var it = Add<Personal_Items>(string.Format("{0}_{1:00}", Personal[k], i), pc.Tap_windows[k]);
                it.Category_Number = k;
                it.Item_Number = i;
                return it;
            }));
        // Each tab points back at the category it switches.
        foreach (var t in pc.Tap_btns) t.ItemCategory = pc;

        // Interior: offices (one for each Possible_PlaceNumber level), floors, wallpapers, furniture and wall furniture.
        var ic = Add<Interior_Item_Category>("Interior", tabs[2]);
        // Offices run from 0 to the last Possible_PlaceNumber index, floors and wallpapers from 0
        // to 20 (21 items), and both furniture lists from 101 to 120 (20 items).
        int[] first = { 0, 0, 0, 101, 101 }, last = { IxveRoData.Possible_PlaceNumber.Length - 1, 20, 20, 120, 120 };
        ic.Tap_windows = Many(5, k => Build.Obj(InteriorNames[k] + "_List", ic.gameObject));
        ic.taps = Many(5, k => Tab("Tab_" + InteriorNames[k], ic.gameObject, 2, k, k == 0));
        for (int k = 0; k < 5; k++)
            Set(ic, Interior[k] + "_Items", Many(last[k] - first[k] + 1, i =>
            {
                // The name takes the number modulo 100, so furniture 101 is named Furniture_01
                // while its Item_Number stays 101.
                var it = Add<Interior_Items>(string.Format("{0}_{1:00}", InteriorNames[k], (first[k] + i) % 100), ic.Tap_windows[k]);
                it.Category_Number = k;
                it.Item_Number = first[k] + i;
                return it;
            }));
        foreach (var t in ic.taps) t.Interior_Category = ic;

        // Colony: ten companies and six countries.
        var cc = Add<Colony_Category>("Colony", tabs[4]);
        cc.Tap_windows = Many(2, k => Build.Obj(k == 0 ? "Company_List" : "Country_List", cc.gameObject));
        // Companies are category 0 and countries category 1, both numbered from 0.
        cc.Company_Items = Many(10, i => Colony("Company_" + i, cc.Tap_windows[0], 0, i));
        cc.Country_Items = Many(6, i => Colony("Country_" + i, cc.Tap_windows[1], 1, i));
        // Colony tabs use category 3, and only the company tab starts open.
        var colonyTabs = Many(2, k => Tab(k == 0 ? "Tab_Company" : "Tab_Country", cc.gameObject, 3, k, k == 0));
        foreach (var t in colonyTabs) t.colony_Category = cc;

        // The 30 cartoonists' cards, each upgrade button held down through ForPressing.
        var cartoonists = Many(30, i =>
        {
            var c = Add<Cartoonist>(string.Format("Cartoonist_{0:000}", i), tabs[0]);
            // Each card's upgrade button gets a ForPressing that points back at the card.
            Add<ForPressing>("BTN_Upgrade", c.gameObject).cartoonist = c;
            return c;
        });

        // The office floor: 64 desks, each with its cartoonist's place, and the wall groups of Wall_Setting.
        var ground = Build.Obj("MainGround", ui);
        var places = Many(64, i =>
        {
            var p = Add<Place>(string.Format("Place_{0:00}", i), ground);
            // The character sits under Person_Set with the desk and its items, so hiding
            // Person_Set hides them all.
            p.character = Add<Character>("Character", p.Person_Set);
            // Chat gets a parent of its own, which can be shown and hidden apart from the
            // character.
            Box(p.character.Chat);
            Into(p.Person_Set, p.Desk, p.PC, p.Chair, p.Cushion, p.Figure);
            p.Obj.gameObject.SetActive(false);
            p.Person_Set.SetActive(false);
            return p;
        });
        var walls = Build.Obj("Walls", ground);

        // The windows and popups that MainPublisher opens.
        var mpo = Build.Obj("MainPublisher", ui);
        var person = Add<Popup_Person>("popup_Person_window", mpo, false);
        var lockPerson = Add<Popup_Lock_Person>("popup_Lock_Person_window", mpo, false);
        // Main gets 15 entries, the same count as Lock_Taps below.
        var honorLock = Build.Fill(Add<HonorLock>("Lock_window", mpo, false), "Main", 15);
        var eventPopup = Add<EventPopup>("eventPopup", mpo, false);
        var eventResult = Add<EventResultWindow>("eventResult", mpo, false);
        var actionPopup = Add<ActionPopup>("actionPopup", mpo, false);
        actionPopup.resultWindow = eventResult;
        var sale = Add<Popup_sale>("popup_sale", mpo, false);
        sale.item = Add<Personal_Items>("Sale_Item", sale.gameObject);
        // main_image gets 6 entries, as many as the personal categories, and used_list gets 30
        // hidden rows.
        var itemPopup = Build.Fill(Add<Persol_Item_Popup>("persol_Item_Popup", mpo, false), "main_image", 6);
        itemPopup.used_list = Many(30, i => Add<Used_List>("Used_" + i, itemPopup.gameObject, false));
        var honorNeed = Add<NeedHonorWindow>("popup_HonorNeed", mpo, false);

        var food = Build.Obj("window_FoodTruck", mpo, false);
        var freeFood = Many(7, i => Build.Obj("FreeFood_" + i, mpo, false));
        // i runs from 0 to 12. Values 0 to 5 become paid foods 1 to 6 in the truck window, and 6
        // to 12 become free foods 0 to 6, each in its own FreeFood holder; i=8, for example, is
        // free food 2 in freeFood[2].
        foreach (var f in Many(13, i => i < 6 ? Food("Food_" + (i + 1), food, i + 1, false) : Food("Food_Free", freeFood[i - 6], i - 6, true)))
            Box(f.Seconds_label);
        var crystal = Build.Obj("window_Crystal_Charge", mpo, false);
        // Crystal taps are numbered 0 to 6.
        for (int i = 0; i < 7; i++) Add<Crystal_tap>("Crystal_" + i, crystal).Item_Number = i;

        var opt = Add<Option_window>("window_Option", mpo, false);
        Box(opt.BGM_Label.transform, opt.Sound_Label.transform, opt.Manner_Label.transform, opt.LowPhone_Label.transform);
        Into(opt.CodeField, opt.Target_Drip, opt.AlreadyUsed.transform, opt.Nojam.transform, opt.Old.transform);
        Into(opt.Save_Window, opt.Save_Btn.transform, opt.Login_forSave_Btn.transform, opt.Save_Fin.transform);
        Into(opt.Load_Window, opt.Load_Btn.transform, opt.Login_forLoad_Btn.transform, opt.No_Data.transform);
        Into(opt.Waiting, opt.Wait_label);
        // Only the listed buttons stay visible; the option window's other GameObject fields start
        // hidden.
        Hide(opt, "Drip_btn", "Reset_btn", "dalnenia_btn", "Help_btn", "Restore_btn", "Tutofin_Btn", "Save_Btn", "Load_Btn", "Login_forSave_Btn", "Login_forLoad_Btn");

        Build.Obj("VideoAD", ui).AddComponent<VideoAD>();
        var dbm = Add<DB_Mode_Manager>("DB_Mode", mpo, false);
        Box(dbm.Seconds_label);
        // A click on this button reaches the manager as DBMode_Open through Relay.
        var dbButton = Add<Relay>("BTN_DB_Mode", ui);
        dbButton.to = dbm;
        dbButton.call = "DBMode_Open";
        Into(dbButton.gameObject, dbm.DB_Mode_Normal.transform, dbm.DB_Mode_Mode.transform);
        // Both marks now sit under the button, and only DB_Mode_Normal shows at first.
        Hide(dbm, "DB_Mode_Normal");

        var arch = Build.Obj("Window_Arch", mpo, false);
        var am = Add<ArchievementManager>("Archievements", arch);
        // One count per achievement, 50 in all.
        am.count = new int[50];
        am.Arch = Many(50, i =>
        {
            // Each achievement gets 25 reward icons, hidden below, and a boxed reward label.
            var a = Build.Fill(Add<Archievement>(string.Format("Arch_{0:00}", i), am.gameObject), "Reward_Icon", 25);
            a.Item_Number = i;
            Box(a.reward_label);
            foreach (var o in a.Reward_Icon) o.SetActive(false);
            return a;
        });
        Into(am.counter, am.counter_label);
        // The counter, with its label inside, moves out of the hidden window into the top-level
        // UI.
        Into(ui, am.counter.transform);

        // The story: 18 tutorial steps, a scenario before each hire and one after nine of them, each of two steps, and a
        // window that shows them.
        var tw = Build.Fill(Add<TalkingWindow>("TalkingWindow", ui), "Showing_Item", 2);
        foreach (var o in tw.Showing_Item) o.SetActive(false);
        var stories = Build.Obj("Scenarios", ui);
        // Tutorial steps use speaker 0 and take their endings from Tutorial in order.
        tw.Tutorial_Events = Many(Tutorial.Length, i => Story(string.Format("Tutorial_{0:00}", i), stories, 0, Tutorial[i], true));
        tw.Cartoonist_Events_A = Many(30, i => Story(string.Format("Hire_{0:00}", i), stories, i, i == 0 ? "FirstCartoonist" : "CartoonistUnLock", false));
        // Only indices 1 to 9 get an after-hire story, ending in HiredLinks[i - 1]; the other
        // slots are null.
        tw.Cartoonist_Events_B = Many(30, i => i >= 1 && i <= 9 ? Story(string.Format("Hired_{0:00}", i), stories, i, HiredLinks[i - 1], false) : null);
        tw.Gold_Event = new Scenario[0];
        // Storys holds 18 tutorial steps, 30 hire stories and 9 after-hire stories, 57 in that
        // order.
        tw.Storys = tw.Tutorial_Events.Concat(tw.Cartoonist_Events_A).Concat(tw.Cartoonist_Events_B.Where(s => s != null)).ToArray();

        // MainPublisher last: its Awake loads the save into everything above.
        var mp = mpo.AddComponent<MainPublisher>();
        mp.perHeal = 0.5f;
        mp.perClickFire = 10;
        mp.cartoonists = cartoonists;
        mp.Place = places;
        // The characters of the first 30 places are the cartoonists' characters; places 30 to 63
        // are left out of this list.
        mp.charaters = places.Take(30).Select(p => p.character).ToArray();
        // Fills the fields Wall_Gruop_000 to Wall_Gruop_019. Sizes cycle 2, 3, 4, 6, 8 by g % 5,
        // so group 7 gets 4 hidden walls.
        for (int g = 0; g < 20; g++)
            Set(mp, string.Format("Wall_Gruop_{0:000}", g), Many(new[] { 2, 3, 4, 6, 8 }[g % 5], i =>
            {
                var w = Add<Wall>(string.Format("Wall_{0:00}_{1}", g, i), walls, false);
                w.Obj.gameObject.SetActive(false);
                return w;
            }));
        mp.Colony_Company = new int[10];
        mp.Colony_Country = new int[7];
        // 21, the size GameData's Funiture arrays get in Common.
        mp.Furniture_Have_Quantoty = new int[21];
        mp.Furniture_Possible_Quantoty = new int[21];
        mp.Furniture_Wall_Have_Quantoty = new int[21];
        mp.Furniture_Wall_Possible_Quantoty = new int[21];
        mp.Popup_Window = new GameObject[10];
        mp.Tap_windows = tabs;
        var tabRow = Build.Obj("Tabs", ui);
        // The main tabs use category 0 and are made open, but the loop below relocks every one
        // that is in Lock_Taps.
        mp.mainFiveTaps = Many(5, i => Tab("Tab_" + i, tabRow, 0, i, true));
        // A tab's position here is its LockNumber, 0 to 14. The first tab of each category list is
        // not included and stays open.
        mp.Lock_Taps = new[] { mp.mainFiveTaps[0], mp.mainFiveTaps[1], pc.Tap_btns[1], pc.Tap_btns[2], mp.mainFiveTaps[2], ic.taps[1],
            pc.Tap_btns[4], mp.mainFiveTaps[3], ic.taps[3], ic.taps[2], pc.Tap_btns[3], ic.taps[4], pc.Tap_btns[5], mp.mainFiveTaps[4], colonyTabs[1] };
        for (int i = 0; i < mp.Lock_Taps.Length; i++)
        {
            mp.Lock_Taps[i].LockNumber = i;
            mp.Lock_Taps[i].UnLock = false;
            mp.Lock_Taps[i].Lock.SetActive(true);
        }
        mp.Lock_window = honorLock;
        mp.popup_Person_window = person;
        mp.popup_Lock_Person_window = lockPerson;
        mp.eventPopup = eventPopup;
        mp.eventResult = eventResult;
        mp.actionPopup = actionPopup;
        mp.popup_sale = sale;
        mp.persol_Item_Popup = itemPopup;
        mp.TW = tw;
        mp.AM = am;
        mp.MainGround = ground;
        mp.window_FoodTruck = food;
        mp.window_Crystal_Charge = crystal;
        mp.window_Option = opt.gameObject;
        mp.Window_Arch = arch;
        mp.popup_HonorNeed = honorNeed.gameObject;
        mp.FreeFood = freeFood;
        // These windows are set before Build.Fill(mp), which fills only null fields, so they are
        // kept and the labels Fill makes can be moved into them.
        foreach (var n in new[] { "popup_Naming_Window", "AskNewCartoon", "LongTime_Window", "REFUND_PANEL", "FiverUse_btn" })
            Set(mp, n, Build.Obj(n, mpo));
        mp.default_name = Build.Obj("default_name", mp.popup_Naming_Window).AddComponent<UIInput>();
        // The naming input's label and label_Naming are one and the same UILabel.
        mp.label_Naming = mp.default_name.label = Build.Obj("label_Naming", mp.default_name.gameObject).AddComponent<UILabel>();
        Build.Fill(mp);
        Into(mp.popup_Naming_Window, mp.who);
        Into(mp.AskNewCartoon, mp.now_cartoon_label, mp.Get_crystal_count_label, mp.now_cartoonist_label, mp.Warning_thousand);
        Box(mp.Warning_thousand);
        // Hides the box around the warning, not the warning itself.
        mp.Warning_thousand.transform.parent.gameObject.SetActive(false);
        Into(mp.LongTime_Window, mp.LongTime_Gold, mp.LongTime_Like);
        Into(mp.REFUND_PANEL, mp.NAME, mp.REFUND_LABEL, mp.DATA_LABEL);
        Into(mp.FiverUse_btn, mp.SavedFiver_label);
        Into(crystal, mp.twiceEvent.transform, mp.normalCrystal.transform);
        // Only ClickerGround, MainGround and Seolmun stay visible among MainPublisher's GameObject
        // fields.
        Hide(mp, "ClickerGround", "MainGround", "Seolmun");
        mp.FiverTime_label.gameObject.SetActive(false);
        mp.EndingCount.gameObject.SetActive(false);
    }

    static Colony_Items Colony(string name, GameObject parent, int category, int number)
    {
        var c = Add<Colony_Items>(name, parent);
        c.Category_Number = category;
        c.Item_Number = number;
        // The price label gets a box, which the code can show and hide.
        Box(c.label_Price);
        return c;
    }

    static Food_tap Food(string name, GameObject parent, int number, bool free)
    {
        var f = Add<Food_tap>(name, parent);
        f.Item_Number = number;
        f.Free = free;
        return f;
    }
}
