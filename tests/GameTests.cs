/*
 * Each test creates the objects it needs through Scene, plays seconds of frames or sends pointer
 * and key events through EngineHost, and then checks positions, textures, sounds, PlayerPrefs and
 * the strings in ConsoliGSSUtills.reports. Purchases are answered through
 * GSSInAppPurchases.answer, which the Answer helper sets for one call only. Tools get names unique
 * to their test, because a saved purchase type is stored under the tool's name. Report checks look
 * only at the newest entries, since earlier tests' reports stay in the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static ToolPurchaseType;

// The engine stand-in's scene and PlayerPrefs are shared: the tests run one at a time, and each
// makes its own objects and keys.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each thing the game does, then the rules they rest on, through the scripts as
/// the example joins them.
/// </summary>
public class GameTests
{
    /// <summary>
    /// This returns the last clip played on the MusicManager's AudioSource. Tests compare it by
    /// reference with the manager's named clips.
    /// </summary>
    static AudioClip LastSound() { return MusicManager.instance.GetComponent<AudioSource>().played.Last(); }

    /// <summary>
    /// The finally block puts the answer back to Unpaid even if the purchase throws, so every other
    /// test sees the default answer.
    /// </summary>
    static void Answer(GSSInAppPurchases.Answer answer, Action buy)
    {
        GSSInAppPurchases.answer = answer;
        try { buy(); }
        finally { GSSInAppPurchases.answer = GSSInAppPurchases.Answer.Unpaid; }
    }

    /// <summary>
    /// The store starts inactive, so each test chooses when activation writes the balance.
    /// </summary>
    static StoreScript Store(Text coins) { return Scene.Create<StoreScript>("Store", s => s.coinsText = coins, active: false); }

    [Fact]
    public void Sprites_FillTheFiveLists_AndReloadingReplaces()
    {
        // No managers are needed here. The second load shows that reloading replaces the lists,
        // since each still holds exactly one sprite.
        ResourcesLoader.LoadHairSprites();
        ResourcesLoader.LoadHairSprites();
        var lists = new[] { ResourcesLoader.hairSprites, ResourcesLoader.clothesSprites, ResourcesLoader.dressesSprites,
            ResourcesLoader.bodySprites, ResourcesLoader.propSprites };
        Assert.Equal(new[] { "Hair1", "Clothes1", "Dress1", "Body1", "Prop1" }, lists.Select(l => string.Join(",", l.Select(s => s.name))));
    }

    [Fact]
    public void SettingsMenu_SpreadsToThePlaceholders_AndFoldsBack()
    {
        Scene.Managers();
        SettingsScript settings = Scene.SettingsMenu();
        GameObject[] buttons = settings.Buttons;
        // Spreading plays the popup sound at once. Within 0.2 s the three buttons reach their
        // placeholders, one unit apart.
        settings.onClick(true);
        Assert.Same(MusicManager.instance.popup, LastSound());
        Scene.Play(0.2f);
        Assert.Equal(new[] { new Vector3(0, -3, 0), new Vector3(0, -2, 0), new Vector3(0, -1, 0) }, buttons.Select(b => b.transform.position));
        settings.onClick(false);
        Scene.Play(0.3f);
        // Folding brings every button back to the first placeholder's spot.
        Assert.All(buttons, b => Assert.Equal(new Vector3(0, -3, 0), b.transform.position));
    }

    [Fact]
    public void ShopScreen_FadesInOpensTheShopFadesOut_AndCloses()
    {
        Scene.Managers();
        GameObject shop = Scene.Place("Shop", 0, 0);
        shop.SetActive(false);
        ShopScript overlay = Scene.ShopOverlay(shop);
        overlay.gameObject.SetActive(true);
        Image image = overlay.GetComponent<Image>();
        // After a single frame the fade is partway, with alpha between 0.1 and 0.9, and the shop
        // is still off.
        Scene.Play(Scene.FrameTime);
        Assert.InRange(image.alpha, 0.1f, 0.9f);
        Assert.False(shop.activeSelf);
        // A quarter second later the shop is on while the overlay is still up. Another 0.3 s ends
        // the fade and turns the overlay off at alpha 0.
        Scene.Play(0.25f);
        Assert.True(shop.activeSelf);
        Assert.True(overlay.gameObject.activeSelf);
        Scene.Play(0.3f);
        Assert.False(overlay.gameObject.activeSelf);
        Assert.Equal(0, image.alpha);
        // Closing plays the click sound and turns the shop off.
        overlay.CloseShop();
        Assert.Same(MusicManager.instance.clickButton, LastSound());
        Assert.False(shop.activeSelf);
    }

    [Fact]
    public void ShopPurchase_SendsTheSku_AndUnpaidCanceledOrAnotherSkuChangesNothing()
    {
        Scene.Managers();
        Tool16 tool = Scene.Tool<Tool16>("shop-unpaid", Paid);
        ShopScript overlay = Scene.ShopOverlay(new GameObject("Shop"));
        PlayerPrefs.SetInt("Character4", 0);
        // The frame runs the tool's start-up, so it is Paid before any purchase.
        Scene.Play(Scene.FrameTime);
        // With the default Unpaid answer the click is the newest report: the log text followed
        // directly by BuyAllID.
        overlay.BuyAll();
        Assert.Equal("log: Buy Button Clicked" + overlay.BuyAllID, ConsoliGSSUtills.reports.Last());
        Answer(GSSInAppPurchases.Answer.Canceled, overlay.BuyAll);
        Assert.Contains("log: Purchased Canceled", ConsoliGSSUtills.reports);
        // A successful purchase of an sku the shop does not sell unlocks nothing, so the tool
        // stays Paid and Character4 stays 0.
        overlay.PurchaseSuccessful("another.sku");
        Assert.Equal(Paid, tool.toolPurchaseType);
        Assert.Equal(0, PlayerPrefs.GetInt("Character4", 0));
    }

    [Theory]
    [InlineData(nameof(ShopScript.BuyAll), true, true)]
    [InlineData(nameof(ShopScript.BuyAllCharacters), false, true)]
    [InlineData(nameof(ShopScript.BuyAssesories), true, false)]
    public void ShopPurchase_PaidUnlocksAsTheSkuSays(string button, bool unlocksTools, bool unlocksCharacters)
    {
        Scene.Managers();
        Tool16 tool = Scene.Tool<Tool16>("shop-" + button, Paid);
        ShopScript overlay = Scene.ShopOverlay(new GameObject("Shop"));
        Scene.Play(Scene.FrameTime);
        // These are zeroed after the frame, so the assertions see only what the purchase writes.
        PlayerPrefs.SetInt("Character4", 0);
        PlayerPrefs.SetInt("Character5", 0);
        // The button is called by name through reflection, so every row runs the same body.
        // GetMethod with a name alone finds public methods only.
        Answer(GSSInAppPurchases.Answer.Paid, () => typeof(ShopScript).GetMethod(button).Invoke(overlay, null));
        Assert.Equal(unlocksTools ? Free : Paid, tool.toolPurchaseType);
        Assert.Equal(unlocksCharacters ? 1 : 0, PlayerPrefs.GetInt("Character4", 0));
        Assert.Equal(unlocksCharacters ? 1 : 0, PlayerPrefs.GetInt("Character5", 0));
    }

    [Fact]
    public void Store_ShowsTheBalance_ZeroWhenMissing_AndSendsItsSkus()
    {
        Scene.Managers();
        Text coins = Scene.Create<Text>("Coins");
        StoreScript store = Store(coins);
        // With no COINS key the text shows 0. Turning the store off and on again rereads the key
        // and shows 250.
        store.gameObject.SetActive(true);
        Assert.Equal("Your Coins Balance : 0", coins.text);
        PlayerPrefs.SetInt("COINS", 250);
        store.gameObject.SetActive(false);
        store.gameObject.SetActive(true);
        Assert.Equal("Your Coins Balance : 250", coins.text);
        store.BuyRemoveAds();
        store.UnlockAll();
        // Each button reports its own sku, in call order. TakeLast skips the reports of earlier
        // calls.
        Assert.Equal(new[] { "log: Buying com.MelroVik.little.big.santa.remove.ads", "log: Buying com.MelroVik.little.big.santa.unlock.all" },
            ConsoliGSSUtills.reports.TakeLast(2));
        // Under Unpaid, remove-ads leaves ads on.
        Assert.False(ConsoliGSSUtills.adsRemoved);
    }

    [Fact]
    public void Store_PaidAnswersRemoveAdsAndUnlockAllTools()
    {
        Scene.Managers();
        Tool16 tool = Scene.Tool<Tool16>("store-paid", Paid);
        StoreScript store = Store(Scene.Create<Text>("Coins"));
        store.gameObject.SetActive(true);
        // The frame first saves the tool as Paid, so the unlock below is a real change.
        Scene.Play(Scene.FrameTime);
        try
        {
            Answer(GSSInAppPurchases.Answer.Paid, store.BuyRemoveAds);
            Assert.True(ConsoliGSSUtills.adsRemoved);
        }
        finally { ConsoliGSSUtills.adsRemoved = false; }
        // A paid unlock-all makes every tool Free.
        Answer(GSSInAppPurchases.Answer.Paid, store.UnlockAll);
        Assert.Equal(Free, tool.toolPurchaseType);
    }

    [Fact]
    public void Ads_AtStartOnlyWhenAdIsOne_AndOnTheBackButton()
    {
        // This holds the list object the field refers to now, so entries added later are seen
        // through it.
        List<string> reports = ConsoliGSSUtills.reports;
        // This ShowExitAd is created before "ad" is set, so its first frame reports no ad.
        Scene.Create<ShowExitAd>("ExitAd without \"ad\"");
        Scene.Play(Scene.FrameTime);
        Assert.DoesNotContain("ad 1", reports);
        PlayerPrefs.SetInt("ad", 1);
        Scene.Create<ShowExitAd>("ExitAd");
        Scene.Play(Scene.FrameTime);
        Assert.Equal("ad 1", reports.Last());
        // Escape is handled on the next frame and reported as "exit ad".
        EngineHost.PressKey(KeyCode.Escape);
        Scene.Play(Scene.FrameTime);
        Assert.Equal("exit ad", reports.Last());
    }

    [Fact]
    public void ToolLocks_InitSavesTheTypeShowsTheLockAndIcon_UnlockAllUnlocksEveryTool()
    {
        Scene.Managers();
        Tool16 tool = Scene.Tool<Tool16>("locks-icon", Paid, t =>
        {
            t.ImageIconLoaction = "Icons/";
            t.spriteIndex = 1;
        });
        Tool16 inactive = Scene.Tool<Tool16>("locks-inactive", Paid);
        inactive.gameObject.SetActive(false);
        Scene.Play(Scene.FrameTime);
        // Init saves the inspector's type under the tool's name, shows the lock for a Paid tool
        // and loads an icon named after spriteIndex.
        Assert.Equal((int)Paid, DatabaseManager.instance.GetValue("locks-icon"));
        Assert.True(tool.LockImage.enabled);
        Assert.Equal("1", tool.GetComponent<RawImage>().texture.name);
        // UnlockAll reaches the inactive tool too, and it hides the active tool's lock.
        GameManager.instance.UnlockAll();
        Assert.Equal(Free, inactive.toolPurchaseType);
        Assert.False(tool.LockImage.enabled);
    }

    [Fact]
    public void ToolInit_AStoredValueReplacesTheInspectors_AndAnUnlockSurvivesInit()
    {
        Scene.Managers();
        // A value already stored under the tool's name wins over the inspector's Paid when the
        // frame runs init.
        PlayerPrefs.SetInt("init-stored", (int)Free);
        Tool16 stored = Scene.Tool<Tool16>("init-stored", Paid);
        Tool16 unlocked = Scene.Tool<Tool16>("init-unlocked", Paid);
        Scene.Play(Scene.FrameTime);
        Assert.Equal(Free, stored.toolPurchaseType);
        Assert.False(stored.LockImage.enabled);
        // UnlockTool saves Free. After the type is set back to Paid, calling Init again brings
        // back the saved Free and keeps the lock hidden.
        unlocked.UnlockTool();
        unlocked.toolPurchaseType = Paid; // the inspector's type, as the next run starts with it
        unlocked.Init();
        Assert.Equal(Free, unlocked.toolPurchaseType);
        Assert.False(unlocked.LockImage.enabled);
    }

    [Fact]
    public void Tapping_RaisesOnClickWithTheTool_LockedOrNot()
    {
        Scene.Managers();
        Tool1 pressed = Scene.Tool<Tool1>("tap-press", Paid, t => t.particles = Scene.Create<ParticleSystem>("Sparkles"));
        Tool16 clicked = Scene.Tool<Tool16>("tap-click", Free);
        Scene.Play(Scene.FrameTime);
        List<Tool> raised = new List<Tool>();
        // Both callbacks feed one list, so the assertion also checks the order in which they
        // fired.
        pressed.onClick = raised.Add;
        clicked.onClick = raised.Add;
        PointerEventData press = Scene.Finger(10, 20), click = Scene.Finger(30, 40);
        // Tool1 answers pointer down by starting its particles, and Tool16 answers a click. Each
        // keeps the very event object it received.
        EngineHost.Send<IPointerDownHandler>(pressed.gameObject, h => h.OnPointerDown(press));
        Assert.True(pressed.particles.isPlaying);
        EngineHost.Send<IPointerClickHandler>(clicked.gameObject, h => h.OnPointerClick(click));
        Assert.Equal(new Tool[] { pressed, clicked }, raised);
        Assert.Same(press, pressed.pointerEventData);
        Assert.Same(click, clicked.pointerEventData);
        Assert.Same(MusicManager.instance.clickButton, LastSound());
    }

    [Fact]
    public void MaskTools_SetTheMaskingFourTenthsAfterEnabling()
    {
        Scene.Managers();
        SessionManager.SelectedCharacter = "Girl1";
        Texture2D plain = new Texture2D { name = "Default" }, face = new Texture2D { name = "Face" };
        Tool5 tool5 = Scene.Tool<Tool5>("mask5", Free, t =>
        {
            t.bgImage = Scene.Create<RawImage>("bg5");
            t.maskImage = Scene.Create<RawImage>("mask5");
            t.Default = plain;
        });
        Tool11 tool11 = Scene.Tool<Tool11>("mask11", Free, t =>
        {
            t.bgImage = Scene.Create<RawImage>("bg11");
            t.maskImage = Scene.Create<RawImage>("mask11");
        });
        Tool3 tool3 = Scene.Tool<Tool3>("mask3", Free, t =>
        {
            t.bgImage = Scene.Create<RawImage>("bg3");
            t.maskImage = Scene.Create<RawImage>("mask3");
            t.bgTexture = face;
        });
        // At 0.25 s the masks are still unset. At 0.5 s, past the 0.4 s mark, all three are set.
        Scene.Play(0.25f);
        Assert.Null(tool5.bgImage.texture);
        Scene.Play(0.25f);
        // Tool5 shows its Default in both images, Tool11 shows one character texture in both, and
        // Tool3 shows its bgTexture behind a character mask.
        Assert.Equal(new Texture[] { plain, plain }, new[] { tool5.bgImage.texture, tool5.maskImage.texture });
        Assert.Equal("Girl1", tool11.bgImage.texture.name);
        Assert.Same(tool11.bgImage.texture, tool11.maskImage.texture);
        Assert.Same(face, tool3.bgImage.texture);
        Assert.Equal("Girl1", tool3.maskImage.texture.name);
    }

    [Fact]
    public void BrushTool_BobsShowsThePickedBrushFollowsTheFinger_AndGoesBack()
    {
        Scene.Managers();
        SessionManager.LinerSelectedBrush = "Liner1";
        Tool7 tool = Scene.Tool<Tool7>("brush7", Free, t =>
        {
            t.transform.position = new Vector3(-2, -2, 0);
            t.image = Scene.Create<RawImage>("picked7", i => i.enabled = false);
            t.midPoint = Scene.Place("mid7", 0, 0).transform;
            t.Point = Scene.Place("tip7", 1, 1).transform;
            t.BrushSize = 10;
        });
        // Enabling the tool passes its BrushSize to Masking at once.
        Assert.Equal(10, Masking.instance.brushSize);
        Scene.Play(0.8f);
        // The bob lifts y from -2 to -1.3 by 0.8 s and brings it back by 1.6 s. The values are
        // compared to four decimals.
        Assert.Equal(-1.3f, tool.transform.position.y, 4);
        Scene.Play(0.8f);
        Assert.Equal(-2f, tool.transform.position.y, 4);
        Vector2 reported = default;
        tool.onDrag = t => reported = t.pointerEventData.position;
        EngineHost.Send<IPointerDownHandler>(tool.gameObject, h => h.OnPointerDown(Scene.Finger(600, 400)));
        // A press loads the picked texture named after LinerSelectedBrush and shows it in place of
        // the tool's own image.
        Assert.Equal("Liner1", tool.image.texture.name);
        Assert.True(tool.image.enabled);
        Assert.False(tool.GetComponent<RawImage>().enabled);
        EngineHost.Send<IBeginDragHandler>(tool.gameObject, h => h.OnBeginDrag(Scene.Finger(600, 400)));
        // A drag to (640, 384), with the tip at (1, 1), moves the tool to (1, -1, 0), and onDrag
        // reports the position (640, 640).
        EngineHost.Send<IDragHandler>(tool.gameObject, h => h.OnDrag(Scene.Finger(640, 384)));
        Assert.Equal(new Vector3(1, -1, 0), tool.transform.position);
        Assert.Equal(new Vector2(640, 640), reported);
        Scene.Play(0.5f);
        // Right of midPoint the tool tilts to -60 degrees on z within 0.5 s. After a drag to the
        // left it returns to 0.
        Assert.Equal(new Vector3(0, 0, -60), tool.transform.eulerAngles);
        EngineHost.Send<IDragHandler>(tool.gameObject, h => h.OnDrag(Scene.Finger(384, 384)));
        Scene.Play(0.5f);
        Assert.Equal(Vector3.zero, tool.transform.eulerAngles);
        // Release and then end drag put y back at -2 and swap the two images back.
        EngineHost.Send<IPointerUpHandler>(tool.gameObject, h => h.OnPointerUp(Scene.Finger(384, 384)));
        EngineHost.Send<IEndDragHandler>(tool.gameObject, h => h.OnEndDrag(Scene.Finger(384, 384)));
        Assert.Equal(-2f, tool.transform.position.y, 4);
        Assert.False(tool.image.enabled);
        Assert.True(tool.GetComponent<RawImage>().enabled);
    }

    [Fact]
    public void BrushTools_AQuickTapDuringTheBobStopsOnlyTheTappedToolsTilt()
    {
        Scene.Managers();
        SessionManager.SelectedCharacter = "Girl1";
        Tool3 tool3 = Scene.Tool<Tool3>("tap3", Free, t =>
        {
            t.bgImage = Scene.Create<RawImage>("bg-tap3");
            t.maskImage = Scene.Create<RawImage>("mask-tap3");
            t.pickedImage = Scene.Create<RawImage>("picked-tap3");
        });
        Tool12 tool12 = Scene.Tool<Tool12>("tap12", Free, t => t.image = Scene.Create<Image>("image-tap12"));
        Tool14 tool14 = Scene.Tool<Tool14>("tap14", Free);
        Tool[] tools = { tool3, tool12, tool14 };
        Scene.Play(Scene.FrameTime);
        // A press and release right after the first frame land during the bob.
        foreach (Tool tool in tools)
        {
            EngineHost.Send<IPointerDownHandler>(tool.gameObject, h => h.OnPointerDown(Scene.Finger(0, 0)));
            EngineHost.Send<IPointerUpHandler>(tool.gameObject, h => h.OnPointerUp(Scene.Finger(0, 0)));
        }
        // 1.75 s covers the 1.6 s bob. Every tapped tool ends untilted at the origin, and Tool3's
        // mask is still set.
        Scene.Play(1.75f);
        Assert.All(tools, t => Assert.Equal(Vector3.zero, t.transform.position));
        Assert.All(tools, t => Assert.Equal(Vector3.zero, t.transform.eulerAngles));
        Assert.Equal("Girl1", tool3.maskImage.texture.name);
    }

    [Fact]
    public void BrushTool_PressTilts_AndALockedOneDoesNotMove()
    {
        Scene.Managers();
        Tool14 tool = Scene.Tool<Tool14>("brush14", Paid, t => t.Point = Scene.Place("tip14", 1, 1).transform);
        // 1.75 s lets the bob finish before the press.
        Scene.Play(1.75f);
        Vector3 start = tool.transform.position;
        bool dragged = false;
        tool.onDrag = t => dragged = true;
        EngineHost.Send<IPointerDownHandler>(tool.gameObject, h => h.OnPointerDown(Scene.Finger(600, 400)));
        // Even a locked tool tilts to 25 degrees on z within 0.25 s of a press.
        Scene.Play(0.25f);
        Assert.Equal(new Vector3(0, 0, 25), tool.transform.eulerAngles);
        EngineHost.Send<IBeginDragHandler>(tool.gameObject, h => h.OnBeginDrag(Scene.Finger(600, 400)));
        // A drag neither moves a locked tool nor raises onDrag.
        EngineHost.Send<IDragHandler>(tool.gameObject, h => h.OnDrag(Scene.Finger(640, 384)));
        Assert.Equal(start, tool.transform.position);
        Assert.False(dragged);
    }
}
