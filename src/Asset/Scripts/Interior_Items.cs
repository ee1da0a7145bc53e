/*
 * Drives one shop tile in an interior menu. For placement, ground and wall levels (categories 0–2)
 * it shows whether a level is owned, is next in line or is still locked. For furniture and wall
 * furniture (categories 3 and 4) it shows a price that grows with each copy owned, plus used and
 * owned counts. Start fills the tile once, Update keeps the affordability marker current during
 * play, and Buy spends gold, updates the shared levels or counts and hands off to Setting to equip
 * or place the item. All game state is read from and written to MainPublisher.me.
 */
using UnityEngine;

public class Interior_Items : MonoBehaviour {
    
    /// <summary>
    /// Chooses the branch in every switch: 0, 1 and 2 compare Item_Number against Place_Lv,
    /// Ground_Lv and Wall_Lv, while 3 and 4 use Item_Number minus 100 as the furniture array index.
    /// </summary>
    public int Category_Number;
    /// <summary>
    /// For categories 3 and 4 this is offset by 100, so 103 maps to index 3 in the quantity arrays
    /// and sprite lists and to the name key Furniture_003.
    /// </summary>
    public int Item_Number;
    public float Get_value;
    /// <summary>
    /// Held as decimal so furniture prices can reach the 9.999E27 cap set in Price_Calculate.
    /// </summary>
    public decimal Price;
    public UISlider MainSlider;
    public UILabel label_Price;
    public UILabel label_GetValue;
    public UILabel label_Quantity;
    public UILabel label_Level;
    public UILocalize label_item_name_key;
    public UILocalize label_Unlock;
    /// <summary>
    /// Once true, Possible_Check stops updating Possible, and Buy shows the already-bought warning
    /// instead of charging.
    /// </summary>
    public bool Already_Buy;
    /// <summary>
    /// Gates Setting: without it, a click opens the buy-first popup instead of equipping or
    /// placing.
    /// </summary>
    public bool Equip_Possible;
    /// <summary>
    /// Set by Possible_Check when gold exceeds Price; Buy only charges when this is true.
    /// </summary>
    public bool Possible;
    public GameObject Lock_BG;
    public GameObject Possible_sprite;
    public UI2DSprite main_image;
    public GameObject Flash;
    public GameObject RealLock_image;
    /// <summary>
    /// True when the item is two or more steps past the current level, so Buy and OnClick open the
    /// prerequisite popup rather than the gold popup.
    /// </summary>
    public bool RealLock;
    /// <summary>
    /// Sets ownership for level items: with Ground_Lv at 2, items 0 to 2 count as bought and item 3
    /// keeps its lock background. Categories 3 and 4 take their price from Price_Calculate instead.
    /// UnLockUpdate runs afterwards and sets the final tint for level items.
    /// </summary>
    public void Data_caculate() {
        switch (Category_Number) {
            case 0:
                // Level items index the price table directly by Item_Number; furniture uses the
                // offset index.
                Price = IxveRoData.Price_Per_Interior[Category_Number, Item_Number];
                if (Item_Number <= MainPublisher.me.Place_Lv)
                {
                    main_image.color = Color.white;
                    Lock_BG.SetActive(false);
                    Already_Buy = true;
                    label_Price.gameObject.SetActive(false);
                    // Toggling the label object off and on re-runs its OnEnable handlers, so the
                    // changed key is shown.
                    label_Unlock.key = "Buy_Already";
                    label_Unlock.gameObject.SetActive(false);
                    label_Unlock.gameObject.SetActive(true);
                    Possible_sprite.gameObject.SetActive(false);
                }
                else {
                    Lock_BG.SetActive(true);
                }
                
                break;
            case 1:
                Price = IxveRoData.Price_Per_Interior[Category_Number, Item_Number];
                if (Item_Number <= MainPublisher.me.Ground_Lv)
                {
                    main_image.color = Color.white;
                    Lock_BG.SetActive(false);
                    // Unlike placement levels, owned ground and wall levels are marked equippable
                    // for Setting.
                    Equip_Possible = true;
                    Already_Buy = true;
                    label_Price.gameObject.SetActive(false);
                    label_Unlock.key = "Buy_Already";
                    label_Unlock.gameObject.SetActive(false);
                    label_Unlock.gameObject.SetActive(true);
                }
                else
                {
                    Lock_BG.SetActive(true);
                    Equip_Possible = false;
                }
                
                break;
            case 2:
                Price = IxveRoData.Price_Per_Interior[Category_Number, Item_Number];
                if (Item_Number <= MainPublisher.me.Wall_Lv)
                {
                    main_image.color = Color.white;
                    Lock_BG.SetActive(false);
                    Equip_Possible = true;
                    Already_Buy = true;
                    label_Price.gameObject.SetActive(false);
                    label_Unlock.key = "Buy_Already";
                    label_Unlock.gameObject.SetActive(false);
                    label_Unlock.gameObject.SetActive(true);
                }
                else
                {
                    Lock_BG.SetActive(true);
                    Equip_Possible = false;
                }
               
                break;
            case 3:
                Price_Calculate();
                break;
            case 4:
                Price_Calculate();
               
                break;
        }
        UnLockUpdate();
        // Formats the final price for display; for categories 3 and 4 Price_Calculate has already
        // written the same value here.
        label_Price.text = IxveRoData.GToS(Price, 9);
    }

    /// <summary>
    /// Starts from the table price times the furniture discount and multiplies by 100 once per copy
    /// already owned. With a base of 50, a discount of 1 and two copies owned, the next one costs
    /// 50 × 100 × 100 = 500000. A value that reaches 1E23 is set to 9.999E27, and later iterations
    /// keep it there.
    /// </summary>
    public void Price_Calculate() {
        
        // Item_Number minus 100 is both the price table column and the index into the quantity
        // arrays.
        Price = IxveRoData.Price_Per_Interior[Category_Number, Item_Number-100]*MainPublisher.me.Furniture_Discount;
        switch (Category_Number) { 
            case 3:
                if (MainPublisher.me.Furniture_Have_Quantoty[Item_Number - 100] > 0)
                {
                    for (int i = 0; i < MainPublisher.me.Furniture_Have_Quantoty[Item_Number - 100]; i++)
                    {
                        // Staying under 1E23 before multiplying keeps the result below 1E25, well
                        // inside decimal's range of about 7.9E28, so the multiplication cannot
                        // overflow.
                        if (Price < 1E23M)
                        {
                            Price = Price * 100;
                        }
                        else{
                            Price =  9.999E27M;
                        }
                        if (Price > 9.999E27M)
                        {
                            Price = 9.999E27M;
                            break;
                        }
                    }
                }
                break;
            case 4:
                if (MainPublisher.me.Furniture_Wall_Have_Quantoty[Item_Number - 100] > 0)
                {
                    for (int i = 0; i < MainPublisher.me.Furniture_Wall_Have_Quantoty[Item_Number - 100]; i++)
                    {
                        if (Price < 1E23M)
                        {
                            Price = Price * 100;
                        }
                        else
                        {
                            Price = 9.999E27M;
                        }
                        if (Price > 9.999E27M)
                        {
                            Price = 9.999E27M;
                            break;
                        }
                    }
                }
                break;
        }
        label_Price.text = IxveRoData.GToS(Price, 9);
    }

    /// <summary>
    /// Classifies level items by their distance from the current level. With Place_Lv at 2, item 5
    /// (distance 3) is really locked, item 3 (distance 1) is tinted grey and flashed as the next
    /// purchase, and items 0 to 2 are white. Categories 3 and 4 are left untouched.
    /// </summary>
    public void UnLockUpdate()
    {
        switch (Category_Number)
        {
            case 0:
                if ((Item_Number - MainPublisher.me.Place_Lv) > 1)
                {
                    RealLock = true;
                    RealLock_image.SetActive(true);
                }
                else {
                   
                    if ((Item_Number - MainPublisher.me.Place_Lv) == 1)
                    {
                        main_image.color = Color.grey;
                        // Turning Flash off before on restarts it even if it was already active.
                        Flash.SetActive(false);
                        Flash.SetActive(true);
                    }
                    else
                    {
                        main_image.color = Color.white;
                    }
                    RealLock = false;
                    RealLock_image.SetActive(false);
                }
                    
                break;
            case 1:
                if ((Item_Number - MainPublisher.me.Ground_Lv) > 1)
                {
                    RealLock = true;
                    RealLock_image.SetActive(true);
                }
                else
                {
                   
                    if ((Item_Number - MainPublisher.me.Ground_Lv) == 1)
                    {
                        main_image.color = Color.grey;
                        Flash.SetActive(false);
                        Flash.SetActive(true);
                    }
                    else
                    {
                        main_image.color = Color.white;
                    }
                    RealLock = false;
                    RealLock_image.SetActive(false);
                    
                }

                break;
            case 2:
                if ((Item_Number - MainPublisher.me.Wall_Lv) > 1)
                {
                    RealLock = true;
                    RealLock_image.SetActive(true);
                }
                else
                {
                    if ((Item_Number - MainPublisher.me.Wall_Lv) == 1)
                    {
                        main_image.color = Color.grey;
                        Flash.SetActive(false);
                        Flash.SetActive(true);
                    }
                    else
                    {
                        main_image.color = Color.white;
                    }
                    RealLock = false;
                    RealLock_image.SetActive(false);
                }

                break;
        }
    }
    /// <summary>
    /// Order matters: Data_caculate sets Price and Already_Buy before Possible_Check reads them,
    /// and TextUpdate runs last so furniture counts and the lock background reflect current
    /// quantities.
    /// </summary>
    public void Start() {
        Data_caculate();
        switch (Category_Number)
        {
          
            case 0:
                main_image.sprite2D = GameData.me.Place[Item_Number];
                // Levels are zero-based, so item 0 shows as LV.1.
                label_Level.text = string.Format("LV.{0}", Item_Number+1);
                break;
            case 1:
                label_Level.text = string.Format("LV.{0}", Item_Number + 1);
                main_image.sprite2D = GameData.me.Ground[Item_Number];
                break;
            case 2:
                label_Level.text = string.Format("LV.{0}", Item_Number + 1);
                main_image.sprite2D = GameData.me.Wall[Item_Number];
                break;
            case 3:
                main_image.sprite2D = GameData.me.Funiture[Item_Number-100];
                Price_Calculate();
                break;
            case 4:
                main_image.sprite2D = GameData.me.Funiture_Wall[Item_Number - 100];
                Price_Calculate();
                break;
        }
        if (Category_Number > 2)
        {
            if (Category_Number == 3)
            {
                // Three-digit padding gives keys such as Furniture_007 for Item_Number 107; the
                // tip text uses the same key with _tip appended.
                label_item_name_key.key = string.Format(("Furniture_{0:000}"), Item_Number - 100);
                label_item_name_key.gameObject.SetActive(false);
                label_item_name_key.gameObject.SetActive(true);
                label_GetValue.text = string.Format(Localization.Get(string.Format("Furniture_{0:000}_tip", Item_Number - 100)));
                label_GetValue.gameObject.SetActive(false);
                label_GetValue.gameObject.SetActive(true);
            }
            else if (Category_Number == 4)
            {
                label_item_name_key.key = string.Format(("Furniture_Wall_{0:000}"), Item_Number - 100);
                label_item_name_key.gameObject.SetActive(false);
                label_item_name_key.gameObject.SetActive(true);
                label_GetValue.text = string.Format(Localization.Get(string.Format("Furniture_Wall_{0:000}_tip", Item_Number - 100)));
                label_GetValue.gameObject.SetActive(false);
                label_GetValue.gameObject.SetActive(true);
            }
        }
        else
        {
            // Level items combine both numbers, e.g. category 1 item 4 becomes
            // Interior_Item_001_004.
            label_item_name_key.key = string.Format(("Interior_Item_{0:000}_{1:000}"), Category_Number, Item_Number);
            label_item_name_key.gameObject.SetActive(false);
            label_item_name_key.gameObject.SetActive(true);
            label_GetValue.text = string.Format(Localization.Get(string.Format("Interior_Item_{0:000}_{1:000}_tip", Category_Number, Item_Number)));
            label_GetValue.gameObject.SetActive(false);
            label_GetValue.gameObject.SetActive(true);
        }
        Possible_Check();
        TextUpdate();
	}

    /// <summary>
    /// Gold can change while the menu is open, so affordability is re-checked every frame, but only
    /// in the Play state.
    /// </summary>
    public void Update()
    {
        if (MainPublisher.me.GS == GameState.Play)
        {
            Possible_Check();
        }
    }

    /// <summary>
    /// Requires strictly more gold than the price: with Price 100, gold of 100 leaves the item
    /// unaffordable and 101 allows it. Bought items keep whatever Possible and marker state they
    /// last had.
    /// </summary>
    public void Possible_Check() {
        if (!Already_Buy)
        {
            if (MainPublisher.me.Gold >= Price + 1)
            {
                Possible = true;
                Possible_sprite.SetActive(true);
            }
            else
            {
                Possible = false;
                Possible_sprite.SetActive(false);
            }
        }
    }

    /// <summary>
    /// For furniture only, refreshes price and affordability from the current counts and shows
    /// placeable versus owned copies with a matching slider fill. With 1 placeable and 4 owned, the
    /// slider reads 0.25. With nothing owned, 0/0 gives NaN, which the else branch replaces with 0.
    /// The lock background then returns while the slider and count label are hidden.
    /// </summary>
    public void TextUpdate() {
        int My_Qauntity = 0;
        int Have_Qauntity = 0;
        if (Category_Number == 3)
        {
            My_Qauntity = MainPublisher.me.Furniture_Possible_Quantoty[Item_Number - 100];
            Have_Qauntity = MainPublisher.me.Furniture_Have_Quantoty[Item_Number - 100];
            Price_Calculate();
            Possible_Check();
        }
        else if (Category_Number == 4) {
            My_Qauntity = MainPublisher.me.Furniture_Wall_Possible_Quantoty[Item_Number - 100];
            Have_Qauntity = MainPublisher.me.Furniture_Wall_Have_Quantoty[Item_Number - 100];
            Price_Calculate();
            Possible_Check();
        }

        if (Category_Number > 2)
        {
            label_Quantity.text = string.Format("{0}" + Localization.Get("UseQuantity") + "{1}" + Localization.Get("Quantity"), My_Qauntity, Have_Qauntity);
            MainSlider.value = ((float)My_Qauntity) / ((float)Have_Qauntity);
            if (My_Qauntity > 0)
            {
                Equip_Possible = true;
            }
            else
            {
                MainSlider.value = 0;
                Equip_Possible = false;
            }
            if (Have_Qauntity > 0)
            {
                Lock_BG.SetActive(false);
                MainSlider.gameObject.SetActive(true);
                label_Quantity.gameObject.SetActive(true);
            }
            else
            {
                Lock_BG.SetActive(true);
                MainSlider.gameObject.SetActive(false);
                label_Quantity.gameObject.SetActive(false);
            }
         }
    }

    /// <summary>
    /// Handles a purchase press. Level items can only be bought one step ahead; a larger gap opens
    /// the prerequisite popup. Furniture can be bought repeatedly, and each copy raises the price.
    /// After a successful purchase the category view refreshes its texts. When Possible is false,
    /// the player is told either that a prerequisite is missing or that gold is short.
    /// </summary>
    public void Buy() {
        if (Already_Buy)
        {
            SoundManager.me.Warning();
            MainPublisher.me.popup_Warning_AlreadyBuy.SetActive(false);
            MainPublisher.me.popup_Warning_AlreadyBuy.SetActive(true);
        }
        else {
            if (Possible)
            {

                switch (Category_Number)
                {
                    case 0:
                        if ((Item_Number - MainPublisher.me.Place_Lv) > 1)
                        {
                            MainPublisher.me.Open_BeforeNeed();
                        }
                        else {
                            main_image.color = Color.white;
                            // NewHouse receives the new placement level; unlike ground and walls,
                            // this branch does not write Place_Lv itself.
                            MainPublisher.me.NewHouse(Item_Number);
                            label_Price.gameObject.SetActive(false);
                            Already_Buy = true;
                            label_Unlock.key = "Buy_Already";
                            label_Unlock.gameObject.SetActive(false);
                            label_Unlock.gameObject.SetActive(true);
                            Possible_sprite.gameObject.SetActive(false);
                            Lock_BG.SetActive(false);
                            SoundManager.me.LevelUP();
                            MainPublisher.me.GoldSpend(Price);
                            // Category 0 is skipped by OnClick's check, so this call has no effect
                            // for placements.
                            OnClick();
                            MainPublisher.me.AM.Arch_Get(45);
                        }
                        
                        break;
                    case 1:
                        if ((Item_Number - MainPublisher.me.Ground_Lv) > 1)
                        {
                            MainPublisher.me.Open_BeforeNeed();
                        }
                        else {
                            // Buying a level at or below the current one leaves the stored level
                            // unchanged; only a higher level is written and persisted under
                            // Ground_Lv.
                            if (Item_Number > MainPublisher.me.Ground_Lv)
                            {
                                MainPublisher.me.Ground_Lv = Item_Number;
                                PlayerPrefs.SetInt("Ground_Lv", MainPublisher.me.Ground_Lv);
                            }
                            main_image.color = Color.white;
                            label_Price.gameObject.SetActive(false);
                            Already_Buy = true;
                            Equip_Possible = true;
                            label_Unlock.key = "Buy_Already";
                            label_Unlock.gameObject.SetActive(false);
                            label_Unlock.gameObject.SetActive(true);
                            Possible_sprite.gameObject.SetActive(false);
                            Lock_BG.SetActive(false);
                            SoundManager.me.LevelUP();
                            MainPublisher.me.GoldSpend(Price);
                            OnClick();
                            MainPublisher.me.AM.Arch_Get(35);
                        }
                       
                        break;
                    case 2:
                        if ((Item_Number - MainPublisher.me.Wall_Lv) > 1)
                        {
                            MainPublisher.me.Open_BeforeNeed();
                        }
                        else
                        {
                            if (Item_Number > MainPublisher.me.Wall_Lv)
                            {
                                MainPublisher.me.Wall_Lv = Item_Number;
                                PlayerPrefs.SetInt("Wall_Lv", MainPublisher.me.Wall_Lv);
                            }
                            main_image.color = Color.white;
                            label_Price.gameObject.SetActive(false);
                            Already_Buy = true;
                            Equip_Possible = true;
                            label_Unlock.key = "Buy_Already";
                            label_Unlock.gameObject.SetActive(false);
                            label_Unlock.gameObject.SetActive(true);
                            Possible_sprite.gameObject.SetActive(false);
                            Lock_BG.SetActive(false);
                            SoundManager.me.LevelUP();
                            MainPublisher.me.GoldSpend(Price);
                            OnClick();
                            MainPublisher.me.AM.Arch_Get(36);
                        }

                       
                        break;
                    case 3:
                        // Both the owned and placeable counts go up, so the new copy can be placed
                        // at once.
                        MainPublisher.me.Furniture_Have_Quantoty[Item_Number - 100]++;
                        MainPublisher.me.Furniture_Possible_Quantoty[Item_Number - 100]++;
                        SoundManager.me.LevelUP();
                        // Charged before Price_Calculate runs, so the player pays the price for
                        // this copy, and the new count then sets the price of the next one.
                        MainPublisher.me.GoldSpend(Price);
                        IxveRoData.Save_Furniture_count(Item_Number - 100, true);
                        Flash.SetActive(false);
                        Flash.SetActive(true);
                        Equip_Possible = true;
                        Price_Calculate();
                        // Goes straight into placement for the copy just bought.
                        Setting();
                        // A count of exactly 1 means this was the first copy, so the achievement
                        // fires only on the first purchase.
                        if (MainPublisher.me.Furniture_Have_Quantoty[Item_Number - 100] == 1) {
                            MainPublisher.me.AM.Arch_Get(43);
                        }
                        break;
                    case 4:
                        MainPublisher.me.Furniture_Wall_Have_Quantoty[Item_Number - 100]++;
                        MainPublisher.me.Furniture_Wall_Possible_Quantoty[Item_Number - 100]++;
                        SoundManager.me.LevelUP();
                        MainPublisher.me.GoldSpend(Price);
                        // The boolean selects the wall furniture counter here, matching the true
                        // passed for category 3.
                        IxveRoData.Save_Furniture_count(Item_Number - 100, false);
                        Flash.SetActive(false);
                        Flash.SetActive(true);
                        Equip_Possible = true;
                        Price_Calculate();
                      
                        Setting();
                        
                        if (MainPublisher.me.Furniture_Wall_Have_Quantoty[Item_Number - 100] == 1)
                        {
                            MainPublisher.me.AM.Arch_Get(44);
                        }
                        
                        break;
                }
                Interior_Item_Category.me.TextUpdate(Category_Number);
            }
            else
            {
                if (RealLock)
                {
                    MainPublisher.me.Open_BeforeNeed();
                }
                else { MainPublisher.me.Open_GoldNeed(); }

            }
        }
    }

    /// <summary>
    /// Category 0 has no equip action. For other categories, equippable items are applied, really
    /// locked ones open the prerequisite popup and the rest ask the player to buy first.
    /// </summary>
    public void OnClick() {
        if (Category_Number > 0)
        {
            if (Equip_Possible)
            {
                Setting();
            }
            else if (RealLock)
            {
                MainPublisher.me.Open_BeforeNeed();
            }
            else {
                MainPublisher.me.Open_Buy_First();
            }
        }
    }

    /// <summary>
    /// Applies the item: ground and wall levels swap immediately, while furniture stores
    /// Item_Number, with its 100 offset intact, as the selection and enters placement mode 0 for
    /// furniture or 1 for wall furniture.
    /// </summary>
    public void Setting() {
        if (Equip_Possible)
        {
            switch (Category_Number)
            {
                case 1:
                    MainPublisher.me.Ground_Change(Item_Number);
                    break;
                case 2:
                    MainPublisher.me.Wall_Change(Item_Number);
                    break;
                case 3:
                    // Floor furniture is blocked when Person_Count has reached Maximun_Place; wall
                    // furniture has no such check.
                    if (MainPublisher.me.Maximun_Place == MainPublisher.me.Person_Count)
                    {
                        MainPublisher.me.Open_PlaceNeed();
                    }
                    else {

                        MainPublisher.me.Selected_Person_Number = Item_Number;
                        MainPublisher.me.Furniture_Setting_Ready(0);
                    }
                    break;
                case 4:

                    MainPublisher.me.Selected_Person_Number = Item_Number;
                    MainPublisher.me.Furniture_Setting_Ready(1);
                    break;
            }
        }
        else
        {
            MainPublisher.me.Open_Buy_First();
        }
    }
}
