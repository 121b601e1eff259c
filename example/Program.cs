// The host's part: each scene builds the GameObjects that a Unity scene of the game would hold,
// adds the project's components, and runs frames, as Unity (or the editor's debug commander
// window) would. No game logic lives here.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Fixed frame step in seconds used by most scenes; RunFor and StartStationEngine advance time
    /// only in these steps, so any wait they make is rounded up to a multiple of 0.1 s.
    /// </summary>
    const float FRAME = 0.1f;

    /// <summary>
    /// Printed by Main as the usage text when the first argument names no scene; each entry matches
    /// a case of Main's switch with the arguments that case reads, so the two must change together.
    /// </summary>
    static readonly string[] SCENES =
    {
        "signals",
        "injector",
        "balance [WAVE]",
        "commands HOLDER CMD_NAME [int ...] [CMD_NAME [int ...] ...]",
        "hint",
        "unlocks",
        "bonus",
        "effects",
        "fabric"
    };

    /// <summary>
    /// Returns 0 once a scene has run and 1 after printing the usage for a missing or unknown scene
    /// name; exceptions a scene throws, such as a FormatException from int.Parse, are not caught
    /// and end the program.
    /// </summary>
    public static int Main(string[] args)
    {
        switch (args.Length > 0 ? args[0] : string.Empty)
        {
            case "signals": Signals(); break;
            case "injector": Injector(); break;
            // The wave defaults to 1 when no second argument is given; "balance x" throws a
            // FormatException from int.Parse.
            case "balance": Balance(args.Length > 1 ? int.Parse(args[1]) : 1); break;
            // The whole argument array is passed on, because Commands reads the holder's type name
            // at args[1] and the commands from args[2] onward.
            case "commands": Commands(args); break;
            case "hint": Hint(); break;
            case "unlocks": Unlocks(); break;
            case "bonus": Bonus(); break;
            case "effects": Effects(); break;
            case "fabric": Fabric(); break;
            default:
                Console.WriteLine("usage: dotnet run --project example -- SCENE [args]; the scenes:");
                foreach (string scene in SCENES)
                    Console.WriteLine("  " + scene);
                return 1;
        }

        return 0;
    }

    public static void Signals()
    {
        new GameObject("SignalsTest").AddComponent<SignalsTest>();
        PlayerLoop.RunFrame(FRAME);
    }

    public static void Injector()
    {
        // Two separate assets go in: one through SetScriptableObjects under its type, one through
        // SetScriptableObjectsByKey under a key, so each testString shows which route delivered
        // it.
        InjectedScriptableObject asset = ScriptableObject.CreateInstance<InjectedScriptableObject>();
        asset.testString = "Injected by its type";
        InjectedScriptableObject keyedAsset = ScriptableObject.CreateInstance<InjectedScriptableObject>();
        keyedAsset.testString = "Injected by the key TestScriptableObject";

        GameObject tests = new GameObject("RunTests");
        tests.AddComponent<SetScriptableObjects>().objectsToSet = new ScriptableObject[] { asset };
        tests.AddComponent<SetScriptableObjectsByKey>().objectsToSet = new KeyedScriptableObject[]
        {
            new KeyedScriptableObject { key = "TestScriptableObject", scriptableObject = keyedAsset }
        };
        tests.AddComponent<InjectorDependency1>();
        tests.AddComponent<RunTests>();

        // These entries are set after the components are added but before the first frame runs,
        // and liveValue is then changed between frames while it stays registered.
        FloatHolder liveValue = new FloatHolder(0);
        StationInjector.the.SetObjectByKey("ArrayTest", new int[] { 42, 7 });
        StationInjector.the.SetObject<FloatHolder>(liveValue);
        StationInjector.the.SetObjectByKey("TestArrayLive", new float[] { 0.5f });

        // Time.time is read before each frame. If it starts at 0, frames run at 0, 0.25, …, 1.5,
        // which makes seven frames, and the last label printed is 1.75 s.
        while (Time.time <= 1.5f)
        {
            liveValue.value += 1;
            Console.WriteLine("-- frame at " + (Time.time + 0.25f) + " s --");
            PlayerLoop.RunFrame(0.25f);
        }
    }

    public static void Balance(int wave)
    {
        // Waits, with a 10 s timeout, until the retriever leaves INITIALIZING; everything printed
        // afterwards is read from static state after that wait has ended.
        StationEngineRemoteConfigRetriever retriever = StartStationEngine(10f);

        GameBalance balance = ConfigPrefsController.gameBalance;
        Console.WriteLine("Remote config: " + retriever.status);
        Console.WriteLine("Balance: jsonVersion " + balance.jsonVersion + ", experimentId " + balance.experimentId);
        Console.WriteLine("Roulette: active " + RouletteController.featureActive + ", video rewards needed " + RouletteController.videoRewardNeededCount +
                          ", spin cost " + RouletteController.rouletteSpinCost + ", level " + RouletteController.enableTargetLevel +
                          ", experience " + RouletteController.enableTargetExperience + ", prizes " + RouletteController.roulettePrizes.Length);
        Console.WriteLine("Speed: normal " + balance.speedNormal + ", fast " + balance.speedFast + ", default fast forward " + PlayerPrefsController.defaultFastFoward);

        BalanceModel model = new BalanceModel();
        model.CalculateWaveBalance(wave);
        WavesModel waves = model.GetWavesModel();
        Console.WriteLine("Wave " + wave + ": " + waves.CurrentFaction + ", " + waves.Enemies + " enemies; per enemy gold " + waves.GoldPerEnemy +
                          ", XP " + waves.XPPerEnemy + ", HP " + waves.HPPerEnemy + ", damage " + waves.DamagePerEnemy);
        List<string> armour = new List<string>();
        // GetArmorPerEnemy is called once for each enemy, in order, and each result is paired with
        // the GetArmorsAttached value read right after that call.
        for (int enemy = 0; enemy < waves.Enemies; enemy++)
        {
            float armor = waves.GetArmorPerEnemy();
            armour.Add(armor + " (" + waves.GetArmorsAttached() + ")");
        }
        Console.WriteLine("Armour per enemy (attached): " + string.Join(", ", armour));

        // The boss balance is computed on the same model, after the wave balance for the same
        // wave.
        model.CalculateBossBalance(wave);
        BossesModel bosses = model.GetBossesModel();
        Console.WriteLine("Bosses: " + bosses.CurrentFaction + ", soldiers " + bosses.Soldiers + ", sieges " + bosses.Sieges + ", elephants " + bosses.Elephants +
                          "; per enemy gold " + bosses.GoldPerEnemy + ", XP " + bosses.XPPerEnemy);
        Console.WriteLine("Bosses HP/damage: soldier " + bosses.HPPerSoldier + "/" + bosses.DamagePerSoldier + ", siege " + bosses.HPPerSiege + "/" + bosses.DamagePerSiege +
                          ", elephant " + bosses.HPPerElephant + "/" + bosses.DamagePerElephant + "; faction damage " + bosses.factionDamage + ", health " + bosses.factionHealth);
        Console.WriteLine("Gold by wave " + model.GetGoldByWave(wave) + ", level cap " + model.GetUserLevelCap() +
                          ", balance multiplier " + model.GetBalanceMultiplier() + ", maximum rage " + model.IsMaximumRage());
    }

    /// <summary>
    /// The StationEngine object with its remote config retriever, run until the retriever leaves
    /// INITIALIZING.
    /// </summary>
    public static StationEngineRemoteConfigRetriever StartStationEngine(float initializationTimeOut)
    {
        // Created with no debug settings; StationEngine's Start finds this retriever on the same
        // object and calls its Initialize.
        GameObject engine = new GameObject("StationEngine");
        engine.AddComponent<StationEngine>().initializationTimeOut = initializationTimeOut;
        StationEngineRemoteConfigRetriever retriever = engine.AddComponent<StationEngineRemoteConfigRetriever>();

        // The retriever's status starts as INITIALIZING, the enum's first value, so the loop is
        // entered even before Initialize runs. StationEngine.Update adds each frame's delta and
        // sets TIME_OUT once the total reaches the timeout, so with 10 s and FRAME 0.1 the loop
        // ends after about 100 frames at most.
        while (retriever.status == StationEngine.ComponentStatus.INITIALIZING)
        {
            PlayerLoop.RunFrame(FRAME);
            // Real time passes between frames, so work the retriever does outside the frame loop
            // can finish.
            Thread.Sleep(5);
        }

        return retriever;
    }

    /// <summary>
    /// What the debug commander window does: the holder made as its asset would be, Init, then each
    /// CMD_ method the user picks, with its int arguments.
    /// </summary>
    public static void Commands(string[] args)
    {
        // No retriever is added, so StationEngine.Start starts nothing and its Update never
        // changes any status.
        GameObject engine = new GameObject("StationEngine");
        engine.AddComponent<StationEngine>();
        engine.AddComponent<StationEngineAds>();

        MapController map = new GameObject("MapController").AddComponent<MapController>();
        // Six cities, where i % 3 != 2 leaves cities 2 and 5 hidden. Each label starts as "City"
        // plus its index, so the labels printed at the end show which ones the commands changed.
        map.citiesArray = new MapCity[6];
        for (int i = 0; i < map.citiesArray.Length; i++)
        {
            MapCity city = new GameObject("City" + i).AddComponent<MapCity>();
            city.cityIndex = i;
            city.isVisible = i % 3 != 2;
            city.labelText = new GameObject("Label").AddComponent<Text>();
            city.labelText.text = "City" + i;
            map.citiesArray[i] = city;
        }
        PlayerLoop.RunFrame(FRAME);

        // args[1] must be a full type name in the assembly that declares AbstractCommanderHolder;
        // with fewer than two arguments, indexing throws IndexOutOfRangeException.
        AbstractCommanderHolder holder = (AbstractCommanderHolder)ScriptableObject.CreateInstance(typeof(AbstractCommanderHolder).Assembly.GetType(args[1]));
        holder.Init();

        // A token is a command name, and the tokens after it, up to the next one starting with
        // "CMD_", are parsed as int arguments. For example, "CMD_A 1 2 CMD_B" calls CMD_A(1, 2)
        // and then CMD_B().
        for (int index = 2; index < args.Length; )
        {
            string command = args[index++];
            List<object> arguments = new List<object>();
            while (index < args.Length && !args[index].StartsWith("CMD_"))
                arguments.Add(int.Parse(args[index++]));

            Console.WriteLine("> " + command + " " + string.Join(" ", arguments));
            // GetMethod looks up a public method by name only. It returns null for an unknown
            // name, which makes Invoke throw, and it throws AmbiguousMatchException when the name
            // is overloaded.
            holder.GetType().GetMethod(command).Invoke(holder, arguments.ToArray());
            // A frame after each command lets its effects run before the next command is called.
            PlayerLoop.RunFrame(FRAME);
        }

        List<string> labels = new List<string>();
        foreach (MapCity city in map.citiesArray)
            labels.Add(city.labelText.text);
        Console.WriteLine("Map labels: " + string.Join(", ", labels));
        List<int> conquered = new List<int>();
        // CitiesConquered is loaded from PlayerPrefs on first use and holds CITIES_COUNT (10)
        // entries; the loop collects the indices set to true.
        for (int i = 0; i < PlayerPrefsController.CitiesConquered.Length; i++)
        {
            if (PlayerPrefsController.CitiesConquered[i])
                conquered.Add(i);
        }
        Console.WriteLine("Cities conquered: " + string.Join(", ", conquered));
    }

    public static void Hint()
    {
        GameObject controllers = new GameObject("Controllers");
        MainController main = controllers.AddComponent<MainController>();
        UpgradesController upgrades = controllers.AddComponent<UpgradesController>();
        UIController ui = controllers.AddComponent<UIController>();
        BattleHintController hint = controllers.AddComponent<BattleHintController>();

        // The panel's sorting order starts at 5, so the printouts show whether the hint changes it
        // and whether ReturnFrontInstance brings it back.
        ui.unitSpawnPanel = new GameObject("UnitSpawnPanel");
        Canvas panelCanvas = ui.unitSpawnPanel.AddComponent<Canvas>();
        panelCanvas.sortingOrder = 5;

        GameObject popupPrefab = new GameObject("CanvasTutorial_2");
        popupPrefab.AddComponent<Canvas>();
        // Registered under the controller's own path so that loading it finds this object;
        // instantiated copies are named "CanvasTutorial_2(Clone)", the name the later Find calls
        // look up.
        Resources.Add(BattleHintController.PATH_POPUP, popupPrefab);

        PlayerLoop.RunFrame(FRAME);
        // Turned on only after the first frame, once the components have been set up.
        hint.battleHintEnabled = true;
        Console.WriteLine("Hint enabled; the panel's sorting order is " + panelCanvas.sortingOrder);

        Console.WriteLine("Wave 1 starts; no unit is spawned for " + (hint.battleHintTime + 1) + " s");
        main.onWaveStart.Dispatch();
        // RunFor steps in FRAME increments, so this runs at least battleHintTime + 1 seconds
        // without any spawn signal.
        RunFor(hint.battleHintTime + 1);
        Console.WriteLine("Popup shown: " + (GameObject.Find("CanvasTutorial_2(Clone)") != null) + ", panel order " + panelCanvas.sortingOrder);
        upgrades.onPlayerUnitSpawn.Dispatch();
        Console.WriteLine("A unit spawns; popup shown: " + (GameObject.Find("CanvasTutorial_2(Clone)") != null));

        // Wave 2 gets a spawn 2 s in and then the same wait, so its printout can be compared with
        // wave 1's, where nothing spawned.
        Console.WriteLine("Wave 2 starts; a unit spawns after 2 s");
        main.onWaveStart.Dispatch();
        RunFor(2);
        upgrades.onPlayerUnitSpawn.Dispatch();
        RunFor(hint.battleHintTime + 1);
        Console.WriteLine("Popup shown: " + (GameObject.Find("CanvasTutorial_2(Clone)") != null));

        CanvasFrontlineUtil.ReturnFrontInstance();
        Console.WriteLine("Panel order returned: " + panelCanvas.sortingOrder);

        RectTransform attack = new GameObject("AttackParent").AddComponent<RectTransform>();
        RectTransform defence = new GameObject("DefenceParent").AddComponent<RectTransform>();
        RectTransform fallback = new GameObject("DefaultParent").AddComponent<RectTransform>();
        RectTransform panel = new GameObject("SituationalPanel").AddComponent<RectTransform>();
        UISituationalComponent situational = new UISituationalComponent(panel, attack, defence, fallback);
        // The screens are refreshed in this order, and after each one the panel's parent name
        // shows which of the three parents was chosen.
        foreach (WorldScreen screen in new WorldScreen[] { WorldScreen.Defence, WorldScreen.Attack, WorldScreen.AttackStarted })
        {
            situational.RefreshByWorldScreen(screen);
            Console.WriteLine("Refreshed for " + screen + ": under " + panel.parent.gameObject.name);
        }
    }

    public static void Unlocks()
    {
        // One sprite is shared by all the unlock data; PrintPopup prints its name.
        Sprite sprite = new Sprite { name = "placeholder" };
        // Popups are instantiated from these prefabs under the paths shown, with "(Clone)" added
        // to the name, which is what Popup and PrintPopup search for.
        Resources.Add("UI/CanvasUnlockedGeneric", PopupPrefab("CanvasUnlockedGeneric"));
        Resources.Add("UI/CanvasUnlockedPower", PopupPrefab("CanvasUnlockedPower"));

        GameObject units = new GameObject("UnitsTechnology");
        UIUnitsTechnology unitsTechnology = units.AddComponent<UIUnitsTechnology>();
        UIUnitUnlockPopups unitPopups = units.AddComponent<UIUnitUnlockPopups>();
        // The sword entry lists three nested unlocks, and the third has an empty titleKey;
        // PrintPopup reports whether the title object is active, which shows how an empty key is
        // handled.
        UnlockGenericData sword = Unlock(sprite, "Unlock/Title", "Unlock/Sword/Shield", Unlock(sprite, "Unlock/Title", "Unlock/Sword/Shield"),
                                         Unlock(sprite, "Unlock/Title", "Unlock/Sword/Charge"), Unlock(sprite, "", "Unlock/Sword/Veteran"));
        unitPopups.swordPopups = new UnlockGenericData[] { sword };
        unitPopups.spearPopups = new UnlockGenericData[] { Unlock(sprite, "Unlock/Title", "Unlock/Spear/Pilum", Unlock(sprite, "Unlock/Title", "Unlock/Spear/Pilum")) };
        unitPopups.rangedPopups = new UnlockGenericData[] { Unlock(sprite, "Unlock/Title", "Unlock/Archer/FireArrows", Unlock(sprite, "Unlock/Title", "Unlock/Archer/FireArrows")) };
        unitPopups.mountedPopups = new UnlockGenericData[] { Unlock(sprite, "Unlock/Title", "Unlock/Mounted/Equites", Unlock(sprite, "Unlock/Title", "Unlock/Mounted/Equites")) };
        unitPopups.siegePopups = new UnlockGenericData[] { Unlock(sprite, "Unlock/Title", "Unlock/Siege/Onager", Unlock(sprite, "Unlock/Title", "Unlock/Siege/Onager")) };
        PlayerLoop.RunFrame(FRAME);

        Console.WriteLine("Sword card upgraded to level 2");
        unitsTechnology.onUnitUpgrade.Dispatch(new UnitUpgrade(UnitType.Sword, 0, 2));
        // Printed right after the dispatch with no frame in between; the level 3 step below runs a
        // frame first.
        PrintPopup("CanvasUnlockedGeneric(Clone)", "closeAvailable " + unitsTechnology.closeAvailable);

        Console.WriteLine("Sword card upgraded to level 3");
        unitsTechnology.onUnitUpgrade.Dispatch(new UnitUpgrade(UnitType.Sword, 0, 3));
        PlayerLoop.RunFrame(FRAME);
        PrintPopup("CanvasUnlockedGeneric(Clone)", "closeAvailable " + unitsTechnology.closeAvailable);

        Console.WriteLine("Accept button clicked");
        Popup("CanvasUnlockedGeneric(Clone)").accept.onClick.Invoke();
        PlayerLoop.RunFrame(FRAME);
        PrintPopup("CanvasUnlockedGeneric(Clone)", "closeAvailable " + unitsTechnology.closeAvailable);

        Console.WriteLine("Escape pressed before canCloseTime");
        Input.PressKey(KeyCode.Escape);
        PlayerLoop.RunFrame(FRAME);
        PrintPopup("CanvasUnlockedGeneric(Clone)", "closeAvailable " + unitsTechnology.closeAvailable);

        // Waits canCloseTime seconds, rounded up to FRAME steps. Popup returns null when no popup
        // is found, so this line needs the popup still to be open or it throws
        // NullReferenceException.
        RunFor(Popup("CanvasUnlockedGeneric(Clone)").canCloseTime);
        Console.WriteLine("Escape pressed after canCloseTime");
        Input.PressKey(KeyCode.Escape);
        PlayerLoop.RunFrame(FRAME);
        PrintPopup("CanvasUnlockedGeneric(Clone)", "closeAvailable " + unitsTechnology.closeAvailable);

        PlayerLoop.RunFrame(FRAME);
        Console.WriteLine("Accept button clicked");
        Popup("CanvasUnlockedGeneric(Clone)").accept.onClick.Invoke();
        PrintPopup("CanvasUnlockedGeneric(Clone)", "closeAvailable " + unitsTechnology.closeAvailable);

        // The toggle is off when passed to PopupAvailable, and then the same level 3 upgrade is
        // sent again, so the printout shows whether a popup still appears.
        Toggle toggle = new GameObject("PopupsToggle").AddComponent<Toggle>();
        toggle.isOn = false;
        unitPopups.PopupAvailable(toggle);
        Console.WriteLine("Popups toggled off; Sword card upgraded to level 3");
        unitsTechnology.onUnitUpgrade.Dispatch(new UnitUpgrade(UnitType.Sword, 0, 3));
        PrintPopup("CanvasUnlockedGeneric(Clone)", "closeAvailable " + unitsTechnology.closeAvailable);

        GameObject general = new GameObject("GeneralTechnology");
        UIGeneralTechnology generalTechnology = general.AddComponent<UIGeneralTechnology>();
        // Three power popups; the PowerUpgrade values dispatched below select among them.
        general.AddComponent<UIPowersUnlockPopups>().powerPopups = new UnlockGenericData[]
        {
            Unlock(sprite, "Power/Title", "Power/WarCry"), Unlock(sprite, "Power/Title", "Power/Arrows"), Unlock(sprite, "Power/Title", "Power/Boulders")
        };
        PlayerLoop.RunFrame(FRAME);

        Console.WriteLine("Power 1 upgraded to level 1");
        generalTechnology.onPowerUpgrade.Dispatch(new PowerUpgrade(1, 1));
        PlayerLoop.RunFrame(FRAME);
        PrintPopup("CanvasUnlockedPower(Clone)", "lockWindow " + generalTechnology.lockWindow);
        Console.WriteLine("Accept button clicked");
        Popup("CanvasUnlockedPower(Clone)").accept.onClick.Invoke();
        PrintPopup("CanvasUnlockedPower(Clone)", "lockWindow " + generalTechnology.lockWindow);

        Console.WriteLine("Power 1 upgraded to level 2");
        generalTechnology.onPowerUpgrade.Dispatch(new PowerUpgrade(1, 2));
        PrintPopup("CanvasUnlockedPower(Clone)", "lockWindow " + generalTechnology.lockWindow);
    }

    public static void Bonus()
    {
        new GameObject("UnitsTechnology").AddComponent<UIUnitsTechnology>();
        // Read back through the injector rather than taken from AddComponent. InjectInstance
        // returns null when nothing is set under the type, so this scene depends on
        // UIUnitsTechnology having registered itself.
        UIUnitsTechnology unitsTechnology = StationInjector.the.InjectInstance<UIUnitsTechnology>();

        GameObject sfx = new GameObject("SfxUI");
        sfx.AddComponent<AudioSource>();
        SfxUIController sfxController = sfx.AddComponent<SfxUIController>();
        List<SoundPool> pools = new List<SoundPool>();
        // One pool is built for each SfxUI value in enum order, matching the (int)sound index in
        // PlaySound; ClickClose, for example, plays soundPools[1], whose single clip is named
        // "ClickClose.wav".
        foreach (SfxUI sound in Enum.GetValues(typeof(SfxUI)))
        {
            SoundPool pool = ScriptableObject.CreateInstance<SoundPool>();
            pool.audios = new AudioClip[] { new AudioClip { name = sound + ".wav" } };
            pools.Add(pool);
        }
        sfxController.soundPools = pools.ToArray();
        PlayerLoop.RunFrame(FRAME);

        GameObject window = new GameObject("WindowBonus");
        window.AddComponent<Canvas>();
        // The callback prints when the window dispatches onPopupClose, so the output shows whether
        // Escape closed the window through that signal.
        window.AddComponent<UIWindowBonus>().onPopupClose.AddCallback(() => Console.WriteLine("onPopupClose dispatched"));
        Console.WriteLine("Bonus window created; closeAvailable " + unitsTechnology.closeAvailable);
        PlayerLoop.RunFrame(FRAME);

        Console.WriteLine("Escape pressed");
        Input.PressKey(KeyCode.Escape);
        PlayerLoop.RunFrame(FRAME);
        Console.WriteLine("closeAvailable " + unitsTechnology.closeAvailable + ", window open " + (GameObject.Find("WindowBonus") != null));
    }

    public static void Effects()
    {
        // The renderer is given a shared material, and the loop prints _FadeTime on both the
        // renderer's material and the shared one. Eight frames of 0.25 s cover 2 s with
        // velocityModifier 2.
        Material shared = new Material { name = "SpriteFade" };
        GameObject fading = new GameObject("FadingSprite");
        fading.AddComponent<SpriteRenderer>().sharedMaterial = shared;
        fading.AddComponent<FakeFadeBehaviour>().velocityModifier = 2;
        for (int frame = 0; frame < 8; frame++)
        {
            PlayerLoop.RunFrame(0.25f);
            // In Unity, reading renderer.material gives that renderer its own copy, so the two
            // values show whether the fade writes only to that copy.
            Console.WriteLine("t " + Time.time + ": own material _FadeTime " + fading.GetComponent<SpriteRenderer>().material.GetFloat("_FadeTime").ToString("F3") +
                              ", shared material _FadeTime " + shared.GetFloat("_FadeTime"));
        }

        Resources.Add("Effects/Sparkle", new GameObject("Sparkle"));
        new GameObject("Spawner").AddComponent<InstantiateResource>().resourcePath = "Effects/Sparkle";
        PlayerLoop.RunFrame(FRAME);
        // Find returns null when no clone exists, which would make this line throw; the name
        // printed is the parent the spawner chose for the instance.
        Console.WriteLine("Instance Sparkle(Clone) is a child of " + GameObject.Find("Sparkle(Clone)").transform.parent.gameObject.name);

        // Three clips with a volume modifier, plus a pool with no clips. Both are handed to
        // PreloadSoundpools before anything is played.
        SoundPool pool = ScriptableObject.CreateInstance<SoundPool>();
        pool.audios = new AudioClip[] { new AudioClip { name = "hit1.wav" }, new AudioClip { name = "hit2.wav" }, new AudioClip { name = "hit3.wav" } };
        pool.volumeModifier = 0.8f;
        SoundPool empty = ScriptableObject.CreateInstance<SoundPool>();
        empty.audios = new AudioClip[0];
        new GameObject("Preload").AddComponent<PreloadSoundpools>().soundPools = new SoundPool[] { pool, empty };
        AudioSource source = new GameObject("Speaker").AddComponent<AudioSource>();
        for (int play = 0; play < 3; play++)
            pool.PlayRandomSound(source, 0.5f);
        for (int play = 0; play < 2; play++)
            pool.PlayRandomSoundAtPosition(new Vector3(1, 0, 2), 0.5f);
        // A pool with no clips is expected to return null instead of a source; the message reports
        // which one happened.
        Console.WriteLine("Empty pool plays: " + (empty.PlayRandomSound(source, 0.5f) == null ? "nothing (null)" : "a clip"));

        Console.WriteLine("FormatNumber(1234567) = \"" + StationFormatter.FormatNumber(1234567) + "\", FormatNumber(0) = \"" + StationFormatter.FormatNumber(0) + "\"");
    }

    public static void Fabric()
    {
        // Inside Program the name Fabric refers to the Fabric method below, so global:: is needed
        // to reach the Fabric namespace.
        new GameObject("FabricInit").AddComponent<global::Fabric.Internal.FabricInit>();
        Console.WriteLine("Fabric started; the platform listed no kit, so none was started");
    }

    /// <summary>
    /// The end time is fixed at the call, and frames run until Time.time reaches it. From 1.0 with
    /// 0.25 s, frames go to 1.1, 1.2 and 1.3, and the loop stops there. Zero or negative seconds
    /// runs no frame.
    /// </summary>
    public static void RunFor(float seconds)
    {
        for (float end = Time.time + seconds; Time.time < end; )
            PlayerLoop.RunFrame(FRAME);
    }

    /// <summary>
    /// The description key is built from the name key, so "Unlock/Sword/Shield" gives
    /// "Unlock/Sword/Shield_Desc". With no trailing arguments, params leaves unlocks as an empty
    /// array, not null.
    /// </summary>
    static UnlockGenericData Unlock(Sprite sprite, string titleKey, string nameKey, params UnlockGenericData[] unlocks)
    {
        UnlockGenericData data = ScriptableObject.CreateInstance<UnlockGenericData>();
        data.sprite = sprite;
        data.titleKey = titleKey;
        data.nameKey = nameKey;
        data.descriptionKey = nameKey + "_Desc";
        data.unlocks = unlocks;
        return data;
    }

    /// <summary>
    /// Each field of the popup is set to a component on a child parented under the prefab, so an
    /// instantiated copy carries the title, name, description, image and Accept button with it.
    /// </summary>
    static GameObject PopupPrefab(string name)
    {
        GameObject prefab = new GameObject(name);
        prefab.AddComponent<Canvas>();
        UIUnlockPopupGeneric popup = prefab.AddComponent<UIUnlockPopupGeneric>();
        popup.title = Child<Text>(prefab, "Title");
        popup.nameText = Child<Text>(prefab, "Name");
        popup.description = Child<Text>(prefab, "Description");
        popup.image = Child<Image>(prefab, "Image");
        popup.accept = Child<Button>(prefab, "Accept");
        return prefab;
    }

    static T Child<T>(GameObject parent, string name) where T : Component
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child.AddComponent<T>();
    }

    /// <summary>
    /// Returns null when no object has that name; otherwise it returns whatever GetComponent
    /// returns.
    /// </summary>
    static UIUnlockPopupGeneric Popup(string name)
    {
        GameObject popup = GameObject.Find(name);
        return popup == null ? null : popup.GetComponent<UIUnlockPopupGeneric>();
    }

    static void PrintPopup(string name, string state)
    {
        UIUnlockPopupGeneric popup = Popup(name);
        if (popup == null)
        {
            Console.WriteLine("  no popup; " + state);
            return;
        }

        // The title text is printed only while its GameObject is active, and "hidden" otherwise.
        // The image's sprite is read by name, so a popup without a sprite would throw here.
        Console.WriteLine("  popup: title " + (popup.title.gameObject.activeSelf ? "\"" + popup.title.text + "\"" : "hidden") + ", name \"" + popup.nameText.text +
                          "\", description \"" + popup.description.text + "\", image " + popup.image.sprite.name + "; " + state);
    }
}
