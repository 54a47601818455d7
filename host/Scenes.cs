/*
 * Lays out each scene in code: Register ties six scene names to builders, and the engine runs a
 * builder when that scene loads, waking its objects only after the whole builder finishes.
 * Builders make objects with small helpers, attach the game's components and fill their serialized
 * fields by reflection through Add, wiring the references the scripts read. Loader builds the
 * persistent panels and managers, pulls them out of the scene as prefabs and hands them to the
 * Loader component; the rest lay out the menu, name entry, tutorial pages, resume screen and the
 * game with its views, controllers, shop card and ranking table. Builders that ask
 * FMSpriteManager.instance for sprites need it set before they run.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The six scenes as the editor would lay them out: objects, components and the references that
/// the scripts read, set by reflection; prefabs are kept out of the scene.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // These names are what scene loads ask for; "Scene" is the game, as ResumeController loads
        // it.
        Engine.RegisterScene("Loader", Loader);
        Engine.RegisterScene("Main", MainMenu);
        Engine.RegisterScene("Username", Username);
        Engine.RegisterScene("Tutorial", Tutorial);
        Engine.RegisterScene("Resume", Resume);
        Engine.RegisterScene("Scene", Game);
    }

    static GameObject Go(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent?.transform);
        return go;
    }

    /// <summary>Adds a component and sets its fields by name, as the inspector does.</summary>
    static T Add<T>(GameObject go, params object[] fields) where T : Component, new()
    {
        T c = go.AddComponent<T>();
        // Fields come in name/value pairs: Add<Foo>(go, "a", x, "b", y) sets a to x and b to y.
        // Lookup is on T with private fields included, but private fields declared on a base class
        // are not found, so such a name makes GetField return null and SetValue throw; an odd
        // count fails on fields[i + 1].
        for (int i = 0; i < fields.Length; i += 2)
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .SetValue(c, fields[i + 1]);
        return c;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text t = Go(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Button Btn(string name, GameObject parent)
    {
        // Each button also gets an Image without a sprite, so Look lists it as [button] only.
        GameObject go = Go(name, parent);
        go.AddComponent<Image>();
        return go.AddComponent<Button>();
    }

    static Image Img(string name, GameObject parent, Sprite sprite = null)
    {
        Image image = Go(name, parent).AddComponent<Image>();
        image.sprite = sprite;
        return image;
    }

    static void Camera() => Go("Main Camera").AddComponent<Camera>();

    static GameObject Panel(string name)
    {
        GameObject go = Go(name);
        go.AddComponent<Canvas>();
        go.AddComponent<CamFinder>();
        return go;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static void Loader()
    {
        Camera();
        GameObject settings = Panel("Settings");
        // Toggles and buttons sit under their panel, so they leave the scene with it as one prefab
        // and are cloned with it.
        Add<Settings>(settings, "soundToggle", Go("Sound", settings).AddComponent<Toggle>(),
            "musicToggle", Go("Music", settings).AddComponent<Toggle>(), "closeButton", Btn("SettingsClose", settings));
        GameObject message = Panel("CustomMessage");
        Add<CustomMessage>(message, "text", Label("Text", message), "closeButton", Btn("MessageClose", message));
        GameObject rate = Panel("Rate");
        Label("Text", rate, "Enjoying the game? Rate it!");
        Add<Rate>(rate, "rateButton", Btn("Rate", rate), "closeButton", Btn("RateClose", rate));
        GameObject levelUp = Panel("LevelUpMessage");
        Add<LevelUpMessage>(levelUp, "img", Img("Image", levelUp), "title", Label("Title", levelUp),
            "text", Label("Text", levelUp), "closeButton", Btn("LevelUpClose", levelUp));
        GameObject sound = Go("SoundManager");
        sound.AddComponent<AudioSource>();
        Add<SoundManager>(sound, "tapClip", Clip("tap"), "coinsClip", Clip("coins"), "levelUpClip", Clip("level up"),
            "levelUp2Clip", Clip("level up 2"), "buyClip", Clip("buy"));
        GameObject data = Go("DataManager");
        data.AddComponent<DataManager>();
        GameObject sprites = Go("FMSpriteManager");
        sprites.AddComponent<FMSpriteManager>();
        GameObject stub = Go("StubManager");
        stub.AddComponent<StubManager>();
        // Every object built so far except the camera leaves the scene here, so none of them wakes
        // with the scene; the Loader component below still holds them through its fields.
        foreach (GameObject prefab in new[] { settings, message, rate, levelUp, sound, data, sprites, stub })
            Engine.Prefab(prefab);
        Add<Loader>(Go("Loader"), "stubManager", stub, "dataManager", data, "settings", settings, "spriteManager", sprites,
            "customMessage", message, "levelUpMessage", levelUp, "soundManager", sound, "rateManager", rate);
    }

    static void MainMenu()
    {
        Camera();
        GameObject main = Go("Main");
        main.AddComponent<AudioSource>().clip = Clip("menu music");
        Add<Main>(main, "play", Btn("Play", main));
        // The hint label fades through FadeInOut on its own object.
        Label("TapToPlay", main, "tap to play").gameObject.AddComponent<FadeInOut>();
    }

    static void Username()
    {
        Camera();
        Label("Title", null, "Enter your name and pick an emblem");
        // InputField and Name share the object named Name, which is what "type Name ..." targets.
        Go("Name").AddComponent<InputField>().gameObject.AddComponent<Name>();
        GameObject emblems = Go("Emblems");
        emblems.AddComponent<Emblems>();
        emblems.AddComponent<ToggleGroup>();
        // Six emblems, Emblem100 to Emblem105, take USER_FLAGS sprites named "100" to "105"; only
        // the first starts switched on.
        for (int i = 100; i < 106; i++)
        {
            GameObject emblem = Go("Emblem" + i, emblems);
            // The sprite is read while building, before any Awake of this scene, so
            // FMSpriteManager.instance must already exist from an earlier scene.
            emblem.AddComponent<Image>().sprite = FMSpriteManager.instance.getSprite(SheetType.USER_FLAGS, "" + i);
            emblem.AddComponent<Toggle>().isOn = i == 100;
            emblem.AddComponent<EmblemUnit>();
        }
        // Next sits at the root and carries UserPrefs, which gets this same button as nextButton.
        Button next = Btn("Next", null);
        Add<UserPrefs>(next.gameObject, "nextButton", next);
    }

    static void Tutorial()
    {
        Camera();
        string[][] pages =
        {
            new[] { "Welcome", "Tap Mine to dig gold coins" },
            new[] { "Buy machines in the shop", "Each one earns coins every second" },
            new[] { "Beat the clock", "When a level's timer runs out, your team must not be last" }
        };
        var gos = new GameObject[pages.Length];
        for (int p = 0; p < pages.Length; p++)
        {
            gos[p] = Go("Page" + (p + 1));
            // ToArray runs the lambda during this iteration, so gos[p] still refers to the current
            // page when each label is parented.
            Text[] texts = pages[p].Select((t, i) => Label("Text" + i, gos[p], t)).ToArray();
            Add<FadeIn>(gos[p], "texts", texts);
            // Every page has a button named Next; click counts only active ones, so the index
            // depends on which pages are showing.
            Btn("Next", gos[p]).gameObject.AddComponent<TutScript>();
            // Only the first page gets TutData, pointed at its title label.
            if (p == 0) Add<TutData>(gos[p], "welcome1_name", texts[0]);
        }
        Add<TutorialManager>(Go("TutorialManager"), "gos", gos);
    }

    static void Resume()
    {
        Camera();
        Label("Title", null, "Welcome back");
        // The Resume button is a root object of its own, not a child of the ResumeController
        // object.
        Add<ResumeController>(Go("ResumeController"), "resumeButton", Btn("Resume", null));
    }

    /// <summary>
    /// A shop card: Icon with an Own label, Name, Capacity and Price each with a label and image,
    /// and Buy Sell holding the two buttons. It becomes a prefab, so it never shows in the scene
    /// and reaches MachineView only as machinePrefab.
    /// </summary>
    static GameObject Card()
    {
        GameObject card = Go("Machine");
        GameObject icon = Img("Icon", card).gameObject;
        Label("Text", Img("Own", icon).gameObject);
        Label("Text", Img("Name", card).gameObject);
        foreach (string part in new[] { "Capacity", "Price" })
        {
            GameObject go = Img(part, card).gameObject;
            Label("Text", go);
            Img("Image", go);
        }
        GameObject buySell = Go("Buy Sell", card);
        Btn("Buy", buySell);
        Btn("Sell", buySell);
        return Engine.Prefab(card);
    }

    static GameObject Coin(string name)
    {
        GameObject coin = Go(name);
        coin.AddComponent<Image>();
        coin.AddComponent<Rigidbody2D>();
        return Engine.Prefab(coin);
    }

    static void Game()
    {
        Camera();
        GameObject app = Go("App");
        GameObject controllers = Go("Controllers", app);
        GameObject views = Go("Views", app);
        // Arguments run left to right, so SceneView sets army before MachineView's armyPanel reads
        // it, and each container is complete before MvcApplication gets it.
        Add<MvcApplication>(app,
            "controller", Add<ControllerContainer>(controllers,
                "sceneController", Go("SceneController", controllers).AddComponent<SceneController>(),
                "machine", Go("MachineController", controllers).AddComponent<MachineController>()),
            "view", Add<ViewContainer>(views, "sceneView", SceneView(views, out GameObject army),
                "machine", Add<MachineView>(Go("MachineView", views), "machinePrefab", Card(), "armyPanel", army), "table", Table(views)));
        Go("EventsList").AddComponent<EventsList>();
        Go("EnemyOwn").AddComponent<EnemyOwn>();

        GameObject coins = Go("CoinPanel");
        // The coin prefabs stay out of the scene; only CoinPanel and its Spawner child are live.
        Add<Rain>(Go("Rain"), "coinPrefab", Coin("Coin"), "coinPrefab2", Coin("Coin2"), "coinPanel", coins,
            "spawnerPanel", Go("Spawner", coins));
        GameObject big = Go("BigCoins");
        // Shed gets both live BigCoin1 and BigCoin2 objects under BigCoins and prefabs of the same
        // names; only the live ones can be found by name.
        Add<Shed>(Go("Shed"), "originalBigCoin1", Go("BigCoin1", big), "bigCoinPrefab1", Coin("BigCoin1"),
            "originalBigCoin2", Go("BigCoin2", big), "bigCoinPrefab2", Coin("BigCoin2"), "bigCoinCanvas", big);
        Add<StripsScroll>(Go("Strips"), "target", Go("StripsTarget").transform);

        GameObject tutorial = Go("TutorialMessage");
        Label("Text", tutorial, "Tap Mine to earn coins, buy machines, and don't finish last");
        Add<TutorialMessage>(tutorial, "closeButton", Btn("TutorialClose", tutorial));

        GameObject layer = Go("LayerPanel");
        Add<_Layer>(layer, "title", Label("Title", layer, "Shop updated"), "closeButton", Btn("LayerClose", layer));
        // _Layer.instance is read only on click, after the scene's objects have woken.
        Btn("Layer", null).onClick.AddListener(() => _Layer.instance.show());
    }

    static SceneView SceneView(GameObject views, out GameObject army)
    {
        GameObject go = Go("SceneView", views);
        Button pause = Btn("Pause", go);
        Img("Image", pause.gameObject, FMSpriteManager.instance.getSprite(SheetType.GENERIC, "pause"));
        GameObject units = Go("Units", go);
        // Units starts hidden, so Army and whatever is put under it stay out of Look until Units
        // is switched on.
        units.SetActive(false);
        army = Go("Army", units);
        return Add<SceneView>(go, "currentLevelText", Label("Level", go), "currentLevelSlider", Go("LevelSlider", go).AddComponent<Slider>(),
            "totalCoinsText", Label("Coins", go), "coinsPerSecondText", Label("Income", go), "clickerButton", Btn("Mine", go),
            "pauseButton", pause, "settingsButton", Btn("Settings", go), "x2Slider", Go("X2Slider", go).AddComponent<Slider>(),
            "x2RewardedVideoButton", Btn("X2", go), "ownedUnitsText", Label("Owned", go), "unitPanel", units);
    }

    static Table Table(GameObject views)
    {
        GameObject table = Go("Table", views);
        // One row per team; Table.populate fills rows by index and finds the children Flag and
        // Points by name, so these names must stay.
        GameObject[] rows = Enumerable.Range(0, Data.totalTeams).Select(i =>
        {
            GameObject row = Go("Row" + i, table);
            row.AddComponent<RowHighlight>();
            Img("Flag", row);
            Label("Points", row);
            return row;
        }).ToArray();
        return Add<Table>(table, "rows", rows);
    }
}
