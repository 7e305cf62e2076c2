// The program's start. There are no scenes and no engine here, so this plays the engine's part
// (creates what a scene would hold, runs frames, delivers taps, drags and keys) and the player's,
// and prints what happens.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Main builds one scene by hand and drives it through every feature in turn. Each step reads the
/// time and state left by the steps before it, so the order of the steps matters.
/// </summary>
static class Program
{
    static void Main()
    {
        // Runs first, as at the start of most tests, before any script that plays a sound or reads
        // a manager is made.
        Scene.Managers();
        // As the selection screens would set them.
        SessionManager.SelectedCharacter = "Girl1";
        SessionManager.EyeLashSelectedBrush = "Lash1";
        // Tool7 later shows a texture named after the liner brush. Tool11 and Tool3 show one named
        // after the character, so these must be set before those tools run.
        SessionManager.LinerSelectedBrush = "Liner1";

        SettingsScript settings = Scene.SettingsMenu();
        GameObject[] buttons = settings.Buttons;

        // The shop starts inactive. Only the overlay's fade turns it on, about 0.25 s after the
        // overlay is shown.
        GameObject shop = Scene.Place("Shop", 0, 0);
        shop.SetActive(false);
        ShopScript overlay = Scene.ShopOverlay(shop);

        Text coins = Scene.Create<Text>("CoinsText");
        // The store is made inactive so that the balance is written to coinsText only when it is
        // turned on at the Store step, after COINS is set to 250.
        StoreScript store = Scene.Create<StoreScript>("Store", s => s.coinsText = coins, active: false);

        // This is set before ShowExitAd exists, so its first frame reports an ad. Without the key
        // it reports none.
        PlayerPrefs.SetInt("ad", 1);
        Scene.Create<ShowExitAd>("ExitAd");

        // Tool1 is Paid, so after the first frame its lock image shows. Pressing it plays the
        // Sparkles particles.
        Tool1 tool1 = Scene.Tool<Tool1>("Tool1", ToolPurchaseType.Paid, t => t.particles = Scene.Create<ParticleSystem>("Sparkles"));
        Tool16 tool16 = Scene.Tool<Tool16>("Tool16", ToolPurchaseType.Free, t =>
        {
            // With this folder and index the icon texture comes out named "1", as the lock test
            // checks.
            t.ImageIconLoaction = "Icons/";
            t.spriteIndex = 1;
        });
        Tool5 tool5 = Scene.Tool<Tool5>("Tool5", ToolPurchaseType.Free, t =>
        {
            t.bgImage = Scene.Create<RawImage>("Tool5 bg");
            t.maskImage = Scene.Create<RawImage>("Tool5 mask");
            // Tool5 puts this texture into both its bg and its mask image.
            t.Default = new Texture2D { name = "Default" };
        });
        Tool11 tool11 = Scene.Tool<Tool11>("Tool11", ToolPurchaseType.Free, t =>
        {
            // Tool11 fills both images with one texture named after SelectedCharacter.
            t.bgImage = Scene.Create<RawImage>("Tool11 bg");
            t.maskImage = Scene.Create<RawImage>("Tool11 mask");
        });
        // Both brush tools share this midPoint. A drag right of it tilts the tool, and a drag left
        // of it does not.
        Transform midPoint = Scene.Place("MidPoint", 0, 0).transform;
        Tool3 tool3 = Scene.Tool<Tool3>("Tool3", ToolPurchaseType.Free, t =>
        {
            t.transform.position = new Vector3(-2, -2, 0);
            t.bgTexture = new Texture2D { name = "Face" };
            t.bgImage = Scene.Create<RawImage>("Tool3 bg");
            t.maskImage = Scene.Create<RawImage>("Tool3 mask");
            t.pickedImage = Scene.Create<RawImage>("Tool3 picked", i => i.enabled = false);
            t.midPoint = midPoint;
            t.point = Scene.Place("Tool3 tip", 1, 1).transform;
            // Enabling a brush tool hands its BrushSize to Masking.instance, so the tool enabled
            // last decides the size.
            t.BrushSize = 20;
        });
        Tool7 tool7 = Scene.Tool<Tool7>("Tool7", ToolPurchaseType.Free, t =>
        {
            t.image = Scene.Create<RawImage>("Tool7 picked", i => i.enabled = false);
            t.midPoint = midPoint;
            t.Point = Scene.Place("Tool7 tip", 0.5f, 0.5f).transform;
            t.BrushSize = 10;
        });
        // Passing true includes inactive objects, so every tool in the scene gets the two printing
        // callbacks.
        foreach (Tool tool in UnityEngine.Object.FindObjectsOfType<Tool>(true))
        {
            // pointerEventData is the event object the tool last received, so each line shows the
            // position that event carries.
            tool.onClick = t => Say("onClick", t.name + " (" + t.toolPurchaseType + ") at " + t.pointerEventData.position);
            tool.onDrag = t => Say("onDrag", t.name + " (" + t.toolPurchaseType + ") at " + t.pointerEventData.position);
        }

        Step("The first frame starts ShowExitAd (an ad, as \"ad\" is 1) and GameManager (it inits every tool)");
        Scene.Play(Scene.FrameTime);
        // A Paid tool shows its lock image and a Free one does not.
        foreach (Tool tool in new Tool[] { tool1, tool16, tool3 })
            Say(tool.name, tool.toolPurchaseType + ", lock image shown: " + tool.LockImage.enabled + ", icon: " + Name(tool.GetComponent<RawImage>().texture));

        Step("Sprites");
        ResourcesLoader.LoadHairSprites();
        // After loading twice, each list still holds one sprite, because a reload replaces the
        // lists rather than adding to them.
        ResourcesLoader.LoadHairSprites();
        Say("hair, clothes, dresses, body, props", string.Join(", ", new[] { ResourcesLoader.hairSprites, ResourcesLoader.clothesSprites,
            ResourcesLoader.dressesSprites, ResourcesLoader.bodySprites, ResourcesLoader.propSprites }.Select(l => string.Join("+", l.Select(s => s.name)))));

        Step("Settings menu");
        // After 0.2 s spread, the three buttons sit at y = -3, -2 and -1. After folding for 0.3 s,
        // all are back at -3.
        settings.onClick(true);
        Scene.Play(0.2f);
        Say("spread", string.Join(" ", buttons.Select(b => b.transform.position)));
        settings.onClick(false);
        Scene.Play(0.3f);
        Say("folded", string.Join(" ", buttons.Select(b => b.transform.position)));

        Step("Shop screen");
        // At the first Say the shop is on and the overlay still shows. The second 0.3 s ends the
        // fade and turns the overlay off at alpha 0.
        overlay.gameObject.SetActive(true);
        Scene.Play(0.3f);
        Say("after the fade in", "shop active: " + shop.activeSelf + ", overlay active: " + overlay.gameObject.activeSelf);
        Scene.Play(0.3f);
        Say("after the fade out", "overlay active: " + overlay.gameObject.activeSelf + ", alpha: " + overlay.GetComponent<Image>().alpha);

        Step("Shop purchases (the billing stand-in answers unpaid)");
        // An unpaid answer only logs the click, so Tool1 stays Paid and Character4 stays 0.
        overlay.BuyAll();
        Say("Tool1", tool1.toolPurchaseType + ", Character4: " + PlayerPrefs.GetInt("Character4", 0));
        overlay.CloseShop();
        Say("shop active", shop.activeSelf);

        Step("Store");
        PlayerPrefs.SetInt("COINS", 250);
        // Turning the store on writes "Your Coins Balance : 250". With no COINS key it would show
        // 0.
        store.gameObject.SetActive(true);
        Say("coins text", coins.text);
        // This logs the remove-ads sku. An unpaid answer leaves ads on.
        store.BuyRemoveAds();

        Step("Ads: the back button");
        // The key is read on the next frame, which reports an exit ad.
        EngineHost.PressKey(KeyCode.Escape);
        Scene.Play(Scene.FrameTime);

        Step("Tapping a tool");
        // Pressing Tool1 raises onClick and starts its particles. Tool16 raises onClick on a full
        // click instead.
        EngineHost.Send<IPointerDownHandler>(tool1.gameObject, h => h.OnPointerDown(Scene.Finger(100, 200)));
        Say("Tool1 particles playing", tool1.particles.isPlaying);
        EngineHost.Send<IPointerClickHandler>(tool16.gameObject, h => h.OnPointerClick(Scene.Finger(300, 200)));

        Step("Mask tools (set up 0.4 s after they were enabled, at the start)");
        // The settings and shop steps alone played 1.1 s, so the masks are already set. This half
        // second adds nothing they need.
        Scene.Play(0.5f);
        foreach (var (name, bg, mask) in new[] { ("Tool5", tool5.bgImage, tool5.maskImage), ("Tool11", tool11.bgImage, tool11.maskImage), ("Tool3", tool3.bgImage, tool3.maskImage) })
            Say(name, "bg: " + Name(bg.texture) + ", mask: " + Name(mask.texture));

        Step("Brush tool Tool3, enabled again");
        tool3.gameObject.SetActive(false);
        // Turning Tool3 off and on restarts its bob and makes its BrushSize of 20 current again,
        // even though Tool7, with 10, was enabled later.
        tool3.gameObject.SetActive(true);
        Say("brush size", Masking.instance.brushSize);
        // As traced for Tool7 in the tests, 0.8 s lifts y from -2 to -1.3 and another 0.8 s brings
        // it back.
        Scene.Play(0.8f);
        Say("bobbed up", tool3.transform.position);
        Scene.Play(0.8f);
        Say("back down", tool3.transform.position);
        // A press shows the picked image and hides the tool's own image.
        EngineHost.Send<IPointerDownHandler>(tool3.gameObject, h => h.OnPointerDown(Scene.Finger(600, 400)));
        Say("pressed", "picked image shown: " + tool3.pickedImage.enabled + ", own image shown: " + tool3.GetComponent<RawImage>().enabled);
        EngineHost.Send<IBeginDragHandler>(tool3.gameObject, h => h.OnBeginDrag(Scene.Finger(600, 400)));
        EngineHost.Send<IDragHandler>(tool3.gameObject, h => h.OnDrag(Scene.Finger(700, 400)));
        Scene.Play(0.5f);
        // Half a second right of midPoint tilts the tool to -60 degrees on z. Left of it, the tilt
        // returns to 0.
        Say("right of midPoint", tool3.transform.position + ", rotation " + tool3.transform.eulerAngles);
        EngineHost.Send<IDragHandler>(tool3.gameObject, h => h.OnDrag(Scene.Finger(300, 400)));
        Scene.Play(0.5f);
        Say("left of midPoint", tool3.transform.position + ", rotation " + tool3.transform.eulerAngles);
        // Pointer up comes before end drag, as in the tests. Afterwards y is back at the start and
        // the tool's own image shows again.
        EngineHost.Send<IPointerUpHandler>(tool3.gameObject, h => h.OnPointerUp(Scene.Finger(300, 400)));
        EngineHost.Send<IEndDragHandler>(tool3.gameObject, h => h.OnEndDrag(Scene.Finger(300, 400)));
        Scene.Play(0.1f);
        Say("released", tool3.transform.position + ", rotation " + tool3.transform.eulerAngles + ", own image shown: " + tool3.GetComponent<RawImage>().enabled);

        Step("Brush tool Tool7, pressed");
        // Tool7 loads the picked texture by LinerSelectedBrush, so the picked image shows
        // "Liner1".
        EngineHost.Send<IPointerDownHandler>(tool7.gameObject, h => h.OnPointerDown(Scene.Finger(500, 500)));
        Say("picked image", Name(tool7.image.texture) + ", shown: " + tool7.image.enabled);
        EngineHost.Send<IPointerUpHandler>(tool7.gameObject, h => h.OnPointerUp(Scene.Finger(500, 500)));
    }

    /// <summary>
    /// A null texture prints as "none", as for a mask that has not been set yet.
    /// </summary>
    static string Name(Texture texture) { return texture == null ? "none" : texture.name; }

    static void Step(string title) { Console.WriteLine(Environment.NewLine + "== " + title); }

    static void Say(string what, object value) { Console.WriteLine("   " + what + ": " + value); }
}
