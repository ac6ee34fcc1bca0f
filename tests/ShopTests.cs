using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : SceneTest
{
    /// <summary>
    /// Looks up the text on the object named "Pack" + n + "Timer", so Timer(2) reads "Pack2Timer";
    /// GameObject.Find returns null for a missing or inactive object, so calling this after that
    /// timer is hidden throws.
    /// </summary>
    static Text Timer(int pack)
    {
        return GameObject.Find("Pack" + pack + "Timer").GetComponent<Text>();
    }

    static bool IsRed(Color c)
    {
        // Red and green must match exactly, but blue is compared within 1e-6 of 86/255 because
        // that float division need not land on the stored value bit for bit.
        return c.r == 1f && c.g == 0f && Math.Abs(c.b - 86f / 255f) < 1e-6f;
    }

    [Fact]
    public void Countdown_ShowsHoursFromTotalHours_AndTurnsRedInTheLastSixHours()
    {
        // Pack2 (24 h) has 30 min 30 s left, Pack3 (72 h) 48 h 30 min 30 s, Pack4 (168 h) 144 h 30 min 30 s.
        Shop(new TimeSpan(23, 29, 30));
        // Lets frames run so each timer formats its label before the asserts read it.
        Frames(0.05f);

        // The 30:30 left on the 24 h pack is under six hours, so Pack2 turns red while Pack3, with
        // 48:30:30 left, does not; only the prefix is checked because seconds keep ticking during
        // the frames.
        Assert.StartsWith("00:30:", Timer(2).text);
        Assert.StartsWith("48:30:", Timer(3).text);
        // 144:30 rather than 6 days shows hours come from total hours and do not wrap at 24.
        Assert.StartsWith("144:30:", Timer(4).text);
        Assert.True(IsRed(Timer(2).color));
        Assert.False(IsRed(Timer(3).color));
    }

    [Fact]
    public void ExpiredAtStartup_HidesTimers_WritesFlags_AndRemovesTuttivalo()
    {
        // 25 hours elapsed is past the 24 h window of Pack2 but inside the 72 h window of Pack3,
        // so only the first two packs count as expired.
        Shop(new TimeSpan(25, 0, 0));
        Frames(0.05f);

        Assert.Equal(0, PlayerPrefs.GetInt("LetStay"));
        // GetInt returns 0 for a missing key too, so HasKey proves "LetStay" was actually written
        // as 0.
        Assert.True(PlayerPrefs.HasKey("LetStay"));
        Assert.Null(GameObject.Find("Pack1Timer"));
        Assert.Null(GameObject.Find("Pack2Timer"));
        Assert.Null(GameObject.Find("tuttivalo"));
        Assert.Equal(1, PlayerPrefs.GetInt("FirstPackBoolean"));
        Assert.Equal(1, PlayerPrefs.GetInt("SecondPackBoolean"));
        Assert.NotNull(GameObject.Find("Pack3Timer"));
        Assert.False(PlayerPrefs.HasKey("ThirdPackBoolean"));
    }

    [Fact]
    public void ExpiredAtStartup_WithLetStay_KeepsTheFlagUnwritten()
    {
        // Presetting "LetStay" to 1 stops the start-up path from writing either pack flag.
        PlayerPrefs.SetInt("LetStay", 1);
        Shop(new TimeSpan(25, 0, 0));

        Assert.Null(GameObject.Find("Pack2Timer"));
        Assert.False(PlayerPrefs.HasKey("FirstPackBoolean"));
        Assert.False(PlayerPrefs.HasKey("SecondPackBoolean"));
    }

    [Fact]
    public void ExpiryWhileOpen_TurnsOffBothButtons_WritesTheFlagEvenWithLetStay_AndHidesTheTimer()
    {
        PlayerPrefs.SetInt("LetStay", 1);
        Shop(TimeSpan.Zero);
        // The timers are collected while still active because FindObjectsOfType skips inactive
        // objects, and they are hidden once their windows run out.
        ProductTimer[] timers = UnityEngine.Object.FindObjectsOfType<ProductTimer>();
        Frames(0.05f);
        Assert.True(GameObject.Find("F1").GetComponent<Button>().interactable);

        // Every window runs out between two frames.
        foreach (ProductTimer timer in timers)
        {
            // Sixteen days back is past even the 168 h window of Pack4, so every timer expires on
            // the next frame.
            timer.aloitusaika = DateTime.Now.AddDays(-16);
        }
        Frames(0.05f);

        // The captured component can still be read after its object is hidden; it shows a zero
        // countdown, not a negative one.
        Assert.Equal("00:00:00", timers[0].GetComponent<Text>().text);
        Assert.Null(GameObject.Find("tuttivalo"));
        foreach (string button in new[] { "F1", "F2", "F12", "F13", "F3" })
        {
            Assert.False(GameObject.Find(button).GetComponent<Button>().interactable);
            Assert.False(GameObject.Find(button + "lisanappi").GetComponent<Button>().interactable);
        }
        for (int i = 1; i <= 5; i++)
        {
            Assert.Null(GameObject.Find("Pack" + i + "Timer"));
        }
        foreach (string flag in new[] { "FirstPackBoolean", "SecondPackBoolean", "ThirdPackBoolean", "FourthPackBoolean", "FifthPackBoolean" })
        {
            Assert.Equal(1, PlayerPrefs.GetInt(flag));
        }
    }

    [Fact]
    public void ActivationTime_IsStoredAtFirstLaunch_AndReadBackOnTheNext()
    {
        DateTime first = new GameObject("PicStorage").AddComponent<FreeToPlay>().aktivointiaika;
        Assert.True(PlayerPrefs.HasKey("aktivointiaika"));
        // The stored time must be roughly "now" on a first launch, within five seconds.
        Assert.True((DateTime.Now - first).TotalSeconds < 5);

        Scene.Clear();
        DateTime second = new GameObject("PicStorage").AddComponent<FreeToPlay>().aktivointiaika;

        // PlayerPrefs are not reset between the two components, so equal values show the second
        // one read the stored time instead of stamping a new one.
        Assert.Equal(first, second);
    }

    [Fact]
    public void Labels_TakeTheLanguagesFont_PriceLabelsAlwaysTfont()
    {
        // Index 0 is null because language 0 is expected to leave the label's font unset.
        string[] fonts = { null, "Efont", "Cfont", "Tfont", "Jfont" };
        new GameObject("Ads").AddComponent<Purchaser>();
        for (int language = 0; language <= 4; language++)
        {
            PlayerPrefs.SetInt("Language", language);
            Text prop = Label("RedProp" + language);
            Text price = Label("RedPrice" + language);
            Frames(0.05f);

            // Unity objects convert to bool, so a missing font compares as null here.
            Assert.Equal(fonts[language], prop.font ? prop.font.name : null);
            Assert.Equal("Tfont", price.font.name);
        }
    }

    [Fact]
    public void Labels_ChineseDescriptionsAtSize30_PropNamesOverStoreText_TablesAndNoInfo()
    {
        new GameObject("Ads").AddComponent<Purchaser>();
        PlayerPrefs.SetInt("Language", 2);
        Text shop = Label("BlueDescription");
        Text power = Label("BluePowerDescription");
        Text unknown = Label("PurplePowerDescription");
        Frames(0.05f);

        Assert.Equal("付款后，即可获得蓝色手套1个，为你抵挡伤害6次", shop.text);
        Assert.Equal(30, shop.fontSize);
        // For these descriptions, language 2 fixes the size at 30 and turns off best fit, while
        // the Japanese description in language 4 keeps best fit on.
        Assert.False(shop.resizeTextForBestFit);
        Assert.Equal("为你抵挡伤害6次", power.text);
        // An id with no entry falls back to "No info".
        Assert.Equal("No info", unknown.text);

        PlayerPrefs.SetInt("Language", 4);
        Text prop = Label("BlueProp");
        Text japanese = Label("Level2Description");
        Frames(0.05f);

        Assert.Equal("青いグローブ", prop.text);
        Assert.True(japanese.resizeTextForBestFit);
    }

    [Fact]
    public void StoreInfo_ComesThroughStorePopUpsShopScript_TheLongestIdWins()
    {
        Purchaser store = new GameObject("Store").AddComponent<Purchaser>();
        // The store is reached only through the asdasd field of ShopScript on "StorePopUp".
        new GameObject("StorePopUp").AddComponent<ShopScript>().asdasd = store;
        Text price = Label("BluePrice");
        Text longest = Label("EconomyPack2Price");
        Text title = Label("NoAdsTitle");
        Text unknown = Label("CoinsPrice");
        Frames(0.05f);

        Assert.Equal("$0.99", price.text);
        // "EconomyPack2Price" also contains the "EconomyPack" id, which is $2.99 in the last test,
        // so $3.99 shows the longer id is preferred.
        Assert.Equal("$3.99", longest.text);
        Assert.Equal("No Ads", title.text);
        Assert.Equal("No info", unknown.text);
    }

    [Fact]
    public void StoreInfo_ComesFromTheAdsPurchaser_WithoutStorePopUp()
    {
        // With no "StorePopUp" object, labels read straight from the Purchaser on "Ads".
        new GameObject("Ads").AddComponent<Purchaser>();
        Text price = Label("EconomyPackPrice");
        Frames(0.05f);

        Assert.Equal("$2.99", price.text);
    }
}
