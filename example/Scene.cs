// What a scene would hold, made as the engine makes it: each object is created inactive, its
// inspector fields are set, then it is activated. The example and the tests build on it.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scene
{
    public const float FrameTime = 0.125f;

    public static T Create<T>(string name, Action<T> inspector = null, bool active = true) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        T component = gameObject.AddComponent<T>();
        inspector?.Invoke(component);
        gameObject.SetActive(active);
        return component;
    }

    public static GameObject Place(string name, float x, float y)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, 0);
        return gameObject;
    }

    /// <summary>The managers and the main camera, which shows 128 pixels a world unit.</summary>
    public static void Managers()
    {
        Create<DatabaseManager>("DatabaseManager");
        Create<MusicManager>("MusicManager", music =>
        {
            music.gameObject.AddComponent<AudioSource>();
            music.popup = new AudioClip { name = "popup" };
            music.clickButton = new AudioClip { name = "click" };
        });
        Create<GameManager>("GameManager");
        Create<Masking>("Masking");
        Create<Camera>("Main Camera", camera => camera.orthographicSize = 4);
    }

    /// <summary>A tool with its own RawImage and a lock image.</summary>
    public static T Tool<T>(string id, ToolPurchaseType type, Action<T> inspector = null) where T : Tool, new()
    {
        return Create<T>(id, tool =>
        {
            tool.ID = id;
            tool.toolPurchaseType = type;
            tool.gameObject.AddComponent<RawImage>();
            tool.LockImage = Create<Image>(id + " lock");
            inspector?.Invoke(tool);
        });
    }

    /// <summary>The settings menu: three buttons stacked at (0, -3) and two placeholders above them.</summary>
    public static SettingsScript SettingsMenu()
    {
        return Create<SettingsScript>("Settings", settings =>
        {
            settings.Buttons = Enumerable.Range(0, 3).Select(i => Place("Button" + i, 0, -3)).ToArray();
            settings.Placeholders = new[] { Place("Placeholder0", 0, -2), Place("Placeholder1", 0, -1) };
        });
    }

    /// <summary>The shop's overlay, inactive until the shop is opened, with its SKUs.</summary>
    public static ShopScript ShopOverlay(GameObject shop)
    {
        return Create<ShopScript>("ShopOverlay", overlay =>
        {
            overlay.gameObject.AddComponent<RectTransform>();
            overlay.gameObject.AddComponent<Image>().alpha = 0;
            overlay.Shop = shop;
            overlay.BuyAllID = "shop.buy.all";
            overlay.BuyAccesoriesID = "shop.buy.accessories";
            overlay.BuyCharactersID = "shop.buy.characters";
        }, active: false);
    }

    public static PointerEventData Finger(float x, float y) { return new PointerEventData { position = new Vector2(x, y) }; }

    /// <summary>Runs frames for at least the time given.</summary>
    public static void Play(float seconds)
    {
        for (float played = 0; played < seconds; played += FrameTime)
            EngineHost.RunFrame(FrameTime);
    }
}
