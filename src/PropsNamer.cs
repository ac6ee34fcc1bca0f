/*
 * Sets the font and text of one shop label at start, driven by the Language value in PlayerPrefs
 * and by the object's own name. Start picks a font for the language and fills ordinary labels from
 * a GiveInfo lookup on the shop. It then overwrites descriptions and item names with strings from
 * the three Make methods, and finally strips one fixed phrase. Each Make method holds one table
 * per language, 1 to 4, matched exactly on the object's name, and falls back to No info.
 */
using UnityEngine;
using UnityEngine.UI;

public class PropsNamer : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Languages 1 to 4 each load a font from Resources. Any other value, including 0 when the
        // key was never set, keeps the font the Text already has.
        if (PlayerPrefs.GetInt("Language") == 1)
        {
            // Resources.Load returns null when no asset has that name, and the as cast passes that
            // null on instead of throwing.
            GetComponent<Text>().font = Resources.Load("Efont") as Font;
        }
        else if (PlayerPrefs.GetInt("Language") == 2)
        {
            GetComponent<Text>().font = Resources.Load("Cfont") as Font;
            // For languages 2 and 3, description labels turn off best fit and use a fixed size of
            // 30; languages 1 and 4 keep the size set on the Text.
            if (this.name.Contains("Description"))
            {
                GetComponent<Text>().resizeTextForBestFit = false;
                GetComponent<Text>().fontSize = 30;
            }
        }
        else if (PlayerPrefs.GetInt("Language") == 3)
        {
            GetComponent<Text>().font = Resources.Load("Tfont") as Font;

            if (this.name.Contains("Description"))
            {
                GetComponent<Text>().resizeTextForBestFit = false;
                GetComponent<Text>().fontSize = 30;
            }
        }
        else if (PlayerPrefs.GetInt("Language") == 4)
        {
            GetComponent<Text>().font = Resources.Load("Jfont") as Font;
        }
        // Names containing Price get Tfont in every language, because this runs after the language
        // choice and overrides it.
        if (gameObject.name.Contains("Price"))
        {
            GetComponent<Text>().font = Resources.Load("Tfont") as Font;
        }

        

        // Which object is present decides the text source: ShopScript on StorePopUp through its
        // asdasd field, or otherwise Purchaser on Ads. Both are asked by the object's name.
        if (GameObject.Find("StorePopUp"))
        {
            // Descriptions are skipped here because the built-in tables just below fill them.
            if (!this.name.Contains("Description"))
            {
                GetComponent<Text>().text = GameObject.Find("StorePopUp").GetComponent<ShopScript>().asdasd.GiveInfo(gameObject.name);
            }
        }
        else
        {
            if (!this.name.Contains("Description"))
            {
                // Without StorePopUp, an object named Ads that carries Purchaser must be in the
                // scene, or GameObject.Find returns null and this line throws.
                GetComponent<Text>().text = GameObject.Find("Ads").GetComponent<Purchaser>().GiveInfo(gameObject.name);
            }
        }

       
            // A description whose name contains Power, such as BluePowerDescription, uses the
            // power table; any other, such as BlueDescription, uses the shop table.
            if (this.name.Contains("Description"))
            {
                if(this.name.Contains("Power"))
                {
                    GetComponent<Text>().text = MakePowerDescription(gameObject.name);
                }
                else
                { 
                    GetComponent<Text>().text = MakeShopDescription(gameObject.name);
                }
            }
            // Names containing Prop replace the looked-up text with a built-in label. Example:
            // EconomyPack2Prop in language 1 first gets GiveInfo's answer and ends as Extra Boost
            // Pack.
            if (this.name.Contains("Prop"))
            {
                GetComponent<Text>().text = MakePowerName(gameObject.name);
            }
        // Removes only the first occurrence and keeps everything around it, so a text ending in "
        // (Grab The Bottle Free)" keeps the space before the bracket.
        if (GetComponent<Text>().text.Contains("(Grab The Bottle Free)"))
        {
            string text = GetComponent<Text>().text;

            text = text.Remove(GetComponent<Text>().text.IndexOf("(Grab The Bottle Free)"), "(Grab The Bottle Free)".Length);
            GetComponent<Text>().text = text;

        }
    }
	

    /// <summary>
    /// Returns the item label for this object's name in the current language. The match is exact,
    /// so a copy renamed by Instantiate with a (Clone) suffix gets No info.
    /// </summary>
    public string MakePowerName(string nimi)
    {
        // Fallback for a language outside 1 to 4 or a name outside the ten listed. The names all
        // differ, so at most one assignment below runs.
        string info = "No info";

      

        // Language 1 labels. The same ten names appear in every language block, so adding an item
        // means adding a branch to each of the four.
        if (PlayerPrefs.GetInt("Language") == 1)
        {

            if (this.name == "BlueProp")
            {
                info = "Blue Glove";
            }
            if (this.name == "RedProp")
            {
                info = "Red Glove";
            }
            if (this.name == "Level2Prop")
            {
                info = "Medium Clue";
            }
            if (this.name == "Level3Prop")
            {
                info = "Complete Clue";
            }
            if (this.name == "StaminaProp")
            {
                info = "Energy Drink";
            }
            if (this.name == "NoobPackProp")
            {
                info = "Quick Action Pack";
            }
            if (this.name == "EconomyPackProp")
            {
                info = "Starter Pack";
            }
            if (this.name == "EconomyPack2Prop")
            {
                info = "Extra Boost Pack";
            }
            if (this.name == "EconomyPack3Prop")
            {
                info = "1 Week Special Pack";
            }
            if (this.name == "DeluxePackProp")
            {
                info = "15 Day Limited Pack";
            }
        }
        else if (PlayerPrefs.GetInt("Language") == 2)
        {
            // Language 2 labels, matched on the same ten names as language 1.
            if (this.name == "BlueProp")
            {
                info = "蓝色手套";
            }
            if (this.name == "RedProp")
            {
                info = "红色手套";
            }
            if (this.name == "Level2Prop")
            {
                info = "提示4步";
            }
            if (this.name == "Level3Prop")
            {
                info = "完整提示";
            }
            if (this.name == "StaminaProp")
            {
                info = "体力瓶";
            }
            if (this.name == "NoobPackProp")
            {
                info = "1小时限时礼包";
            }
            if (this.name == "EconomyPackProp")
            {
                info = "1天限时礼包";
            }
            if (this.name == "EconomyPack2Prop")
            {
                info = "3天限时礼包";
            }
            if (this.name == "EconomyPack3Prop")
            {
                info = "7天限时礼包";
            }
            if (this.name == "DeluxePackProp")
            {
                info = "15天限时礼包";
            }
        }
        else if (PlayerPrefs.GetInt("Language") == 3)
        {
            // Language 3 labels, again the same ten names.
            if (this.name == "BlueProp")
            {
                info = "藍色手套";
            }
            if (this.name == "RedProp")
            {
                info = "紅色手套";
            }
            if (this.name == "Level2Prop")
            {
                info = "提示4步";
            }
            if (this.name == "Level3Prop")
            {
                info = "完整提示";
            }
            if (this.name == "StaminaProp")
            {
                info = "體力瓶";
            }
            if (this.name == "NoobPackProp")
            {
                info = "1小時限時禮包";
            }
            if (this.name == "EconomyPackProp")
            {
                info = "1天限時禮包";
            }
            if (this.name == "EconomyPack2Prop")
            {
                info = "3天限時禮包";
            }
            if (this.name == "EconomyPack3Prop")
            {
                info = "7天限時禮包";
            }
            if (this.name == "DeluxePackProp")
            {
                info = "15天限時禮包";
            }
        }
        else if(PlayerPrefs.GetInt("Language") == 4)
        {
            // Language 4 labels, again the same ten names.
            if (this.name == "BlueProp")
            {
                info = "青いグローブ";
            }
            if (this.name == "RedProp")
            {
                info = "赤いグローブ";
            }
            if (this.name == "Level2Prop")
            {
                info = "中ヒント";
            }
            if (this.name == "Level3Prop")
            {
                info = "大ヒント";
            }
            if (this.name == "StaminaProp")
            {
                info = "エネルギードリンク";
            }
            if (this.name == "NoobPackProp")
            {
                info = "アマチュアパック";
            }
            if (this.name == "EconomyPackProp")
            {
                info = "1日間限定パック";
            }
            if (this.name == "EconomyPack2Prop")
            {
                info = "3日間限定パック";
            }
            if (this.name == "EconomyPack3Prop")
            {
                info = "7日間限定パック";
            }
            if (this.name == "DeluxePackProp")
            {
                info = "15日間限定パック";
            }
        }

        // Start writes this straight into the Text, so No info would show on screen.
        return info;
    }
    /// <summary>
    /// Returns the shop description for this object's name in the current language. It covers
    /// eleven names, including NoAdsDescription, which has no matching Prop label in MakePowerName.
    /// </summary>
    public string MakeShopDescription(string nimi)
    {
        // Stays No info for unmatched names; Start only calls this for names that contain
        // Description but not Power.
        string info = "No info";

       
       

        // Every language block is matched the same way, so a name present in one block but missing
        // from another would show No info only in that language.
        if (PlayerPrefs.GetInt("Language") == 1)
        {

            if (this.name == "BlueDescription")
            {
                info = "gain a blue glove to resist damage 3 extra times";
            }
            if (this.name == "RedDescription")
            {
                info = "gain a red glove to resist all damage for a whole level";
            }
            if (this.name == "Level2Description")
            {
                info = "gain a clue that reveals the first 4 steps of how to beat a level";
            }
            if (this.name == "Level3Description")
            {
                info = "gain a clue that reveals the complete strategy for beating a level";
            }
            if (this.name == "NoAdsDescription")
            {
                info = "annoyed by the ads?  This package gives you complete freedom from ads";
            }
            if (this.name == "StaminaDescription")
            {
                // Example: a label named StaminaDescription has no Power in its name, so Start
                // sends it here and it shows this line.
                info = "Gain extra stamina boost, +50 stamina!";
            }
            if (this.name == "NoobPackDescription")
            {
                info = "gain 2000 coins and 2 blue gloves. +50 stamina boost. Huge discount!";
            }
            if (this.name == "EconomyPackDescription")
            {
                info = "get 2000 coins, 1 red glove, 2 medium clues and 1 complete clue. Huge discount!";
            }
            if (this.name == "EconomyPack2Description")
            {
                info = "get 10 000 coins and extra boost to your stamina (+100 stamina!)";
            }
            if (this.name == "EconomyPack3Description")
            {
                info = "get 2000 coins, 1 blue glove, 1 medium hint! ";
            }
            if (this.name == "DeluxePackDescription")
            {
                info = "get 1 red glove, 2 medium clues and extra boost to your stamina (+100 stamina!)";
            }
        }
       else if (PlayerPrefs.GetInt("Language") == 2)
        {
            // Language 2 entries, matched on the same eleven names as language 1.
            if (this.name == "BlueDescription")
            {
                info = "付款后，即可获得蓝色手套1个，为你抵挡伤害6次";
            }
            if (this.name == "RedDescription")
            {
                info = "付款后，即可获得红色手套1个，关卡内为你抵挡永久伤害";
            }
            if (this.name == "Level2Description")
            {
                info = "付款后，即可获得提示4步，为你揭秘步骤";
            }
            if (this.name == "Level3Description")
            {
                info = "付款后，完整提示，关卡内为你完全揭秘步骤";
            }
            if (this.name == "NoAdsDescription")
            {
                info = "还在为烦人广告发愁吗？购买即可免除所有广告";
            }
            if (this.name == "StaminaDescription")
            {
                info = "付款后，可以获得体力瓶1个，使用可以补充50点体力";
            }
            if (this.name == "NoobPackDescription")
            {
                info = "付款后，即可获2000金币，蓝色手套2个,使用可以补充50点体力；大折扣";
            }
            if (this.name == "EconomyPackDescription")
            {
                info = "付款后，即可获得2000金币，红色手套1个，提示4步2个，完整提示1个";
            }
            if (this.name == "EconomyPack2Description")
            {
                info = "付款后，即可获得10000金币，100点体力";
            }
            if (this.name == "EconomyPack3Description")
            {
                info = "付款后，即可获2000金币，蓝色手套1个，提示4步1个";
            }
            if (this.name == "DeluxePackDescription")
            {
                info = "红色手套1个，提示4步2个，100点体力";
            }
        }
        else if (PlayerPrefs.GetInt("Language") == 3)
        {
            // Language 3 entries, again the same eleven names.
            if (this.name == "BlueDescription")
            {
                info = "付款後，即可獲得藍色手套1個，為妳抵擋傷害6次";
            }
            if (this.name == "RedDescription")
            {
                info = "付款後，即可獲得紅色手套1個，關卡內為妳抵擋永久傷害";
            }
            if (this.name == "Level2Description")
            {
                info = "付款後，即可獲得提示4步，為妳揭秘步驟";
            }
            if (this.name == "Level3Description")
            {
                info = "付款後，完整提示，關卡內為妳完全揭秘步驟";
            }
            if (this.name == "NoAdsDescription")
            {
                info = "還在為煩人廣告發愁嗎？購買即可免除所有廣告";
            }
            if (this.name == "StaminaDescription")
            {
                info = "付款後，可以獲得體力瓶1個，使用可以補充50點體力";
            }
            if (this.name == "NoobPackDescription")
            {
                info = "付款後，即可獲2000金幣，藍色手套2個，使用可以補充50點體力；大折扣。";
            }
            if (this.name == "EconomyPackDescription")
            {
                info = "付款後，即可獲得2000金幣，紅色手套1個，提示4步2個，完整提示1個";
            }
            if (this.name == "EconomyPack2Description")
            {
                info = "付款後，即可獲得10000金幣，100點體力";
            }
            if (this.name == "EconomyPack3Description")
            {
                info = "付款後，即可獲2000金幣，藍色手套1個，提示4步1個";
            }
            if (this.name == "DeluxePackDescription")
            {
                info = "紅色手套1個，提示4步2個，100點體力";
            }
        }
        else if (PlayerPrefs.GetInt("Language") == 4)
        {
            if (this.name == "BlueDescription")
            {
                // The \n splits this entry over two lines. Start leaves best fit and size
                // untouched for language 4, so the Text's own settings decide how it fits.
                info = "ダメージ耐性\n(1ステージ/3回)";
            }
            if (this.name == "RedDescription")
            {
                info = "ダメージ耐性\n(1ステージ/無限)";
            }
            if (this.name == "Level2Description")
            {
                info = "ステージをクリアするために最初の4つのステップを見よう！";
            }
            if (this.name == "Level3Description")
            {
                info = "ステージをクリアするために全てのステップを見よう！";
            }
            if (this.name == "NoAdsDescription")
            {
                info = "広告を非表示にしたい人はこのパックを使えば、すべての広告を非表示にできるよ！";
            }
            if (this.name == "StaminaDescription")
            {
                info = "スタミナブースト (+50スタミナ)";
            }
            if (this.name == "NoobPackDescription")
            {
                info = "2000コイン、2つの青いグローブのゲット, スタミナブースト (+50スタミナ)";
            }
            if (this.name == "EconomyPackDescription")
            {
                info = "2000コイン、1つの赤いグローブ、2つの中ヒント、1つの大ヒントのゲット";
            }
            if (this.name == "EconomyPack2Description")
            {
                info = "10000コイン、スタミナブースト (+100スタミナ)!";
            }
            if (this.name == "EconomyPack3Description")
            {
                info = "2000コイン、1つの青いグローブ、1つの中ヒントのゲット";
            }
            if (this.name == "DeluxePackDescription")
            {
                info = "2000コイン、1つの赤いグローブ、2つの中ヒント、スタミナブースト (+100スタミナ!)";
            }
        }

        // The returned string replaces whatever text the label had before.
        return info;
    }


    /// <summary>
    /// Returns the description of a power for names containing both Power and Description. Each
    /// language has six: GreenPowerDescription, BluePowerDescription, RedPowerDescription and
    /// Level1 to Level3PowerDescription.
    /// </summary>
    public string MakePowerDescription(string nimi)
    {
        // No info covers any other Power description and any language outside 1 to 4.
        string info = "No info";

       
       

        // Language 1 power texts. Unlike the shop table, this one has Green and Level1 entries,
        // which MakeShopDescription has no counterpart for.
        if (PlayerPrefs.GetInt("Language") == 1)
        {

            if (this.name == "GreenPowerDescription")
            {
                info = "resist damage 1 extra time.";
            }
            if (this.name == "BluePowerDescription")
            {
                info = "resist damage 3 extra times.";
            }
            if (this.name == "RedPowerDescription")
            {
                info = "resist all damage for whole level";
            }

            if (this.name == "Level1PowerDescription")
            {
                info = "reveals the first 2 steps of how to beat a level";
            }
            if (this.name == "Level2PowerDescription")
            {
                info = "reveals the first 4 steps of how to beat a level";
            }
            if (this.name == "Level3PowerDescription")
            {
                info = "reveals the complete strategy for beating a level";
            }
        }
        else if (PlayerPrefs.GetInt("Language") == 2)
        {
            // Language 2 entries, the same six names.
            if (this.name == "GreenPowerDescription")
            {
                info = "为你抵挡伤害4次";
            }
            if (this.name == "BluePowerDescription")
            {
                info = "为你抵挡伤害6次";
            }
            if (this.name == "RedPowerDescription")
            {
                info = "关卡内为你抵挡永久伤害";
            }
            if (this.name == "Level1PowerDescription")
            {
                info = "即可获得提示2步，为你揭秘步骤";
            }
            if (this.name == "Level2PowerDescription")
            {
                info = "即可获得提示4步，为你揭秘步骤";
            }
            if (this.name == "Level3PowerDescription")
            {
                info = "关卡内为你完全揭秘步骤";
            }
        }
        else if (PlayerPrefs.GetInt("Language") == 3)
        {
            // Language 3 entries, the same six names.
            if (this.name == "GreenPowerDescription")
            {
                info = "為妳抵擋傷害4次";
            }
            if (this.name == "BluePowerDescription")
            {
                info = "為妳抵擋傷害6次";
            }
            if (this.name == "RedPowerDescription")
            {
                info = "關卡內為妳抵擋永久傷害";
            }
            if (this.name == "Level1PowerDescription")
            {
                info = "即可獲得提示2步，為妳揭秘步驟";
            }
            if (this.name == "Level2PowerDescription")
            {
                info = "即可獲得提示4步，為妳揭秘步驟";
            }
            if (this.name == "Level3PowerDescription")
            {
                info = "關卡內為妳完全揭秘步驟";
            }
        }
        else if (PlayerPrefs.GetInt("Language") == 4)
        {
            // Language 4 entries; the first three carry \n and so take two lines.
            if (this.name == "GreenPowerDescription")
            {
                info = "ダメージ耐性\n(1ステージ/1回)";
            }
            if (this.name == "BluePowerDescription")
            {
                info = "ダメージ耐性\n(1ステージ/3回)";
            }
            if (this.name == "RedPowerDescription")
            {
                info = "ダメージ耐性\n(1ステージ/無限)";
            }
            if (this.name == "Level1PowerDescription")
            {
                info = "ステージをクリアするために最初の2つのステップを見よう！";
            }
            if (this.name == "Level2PowerDescription")
            {
                info = "ステージをクリアするために最初の4つのステップを見よう！";
            }
            if (this.name == "Level3PowerDescription")
            {
                info = "ステージをクリアするために全てのステップを見よう！";
            }
        }

        // Returned to Start, which writes it straight into the label.
        return info;
    }
}
