// The host's part: the level's scene built from src/'s real classes, with the values that the
// Unity editor would have stored in the scene and its prefabs. Nothing here plays the game.
using System;
using System.Collections.Generic;
using Invector.vCharacterController;
using SimpleInputNamespace;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CinematicEffects;

/// <summary>
/// Holds the scene's main components so that code outside Build can reach them after the scene is
/// live; Program reads game, graphics, player and oneBlock from it for each status line.
/// </summary>
public class Level
{
    public GameObject root;
    public GameController game;
    public GraphicManager graphics;
    public PlayerBehavior player;
    public Camera camera;
    public UIManager ui;
    public OneBlockManager oneBlock;
    public LevelObject world;
    public StoreGame store;
    public GameIAP iap;
    public Hook hook;
    public IOChest chest;
    public IOWorkbench workbench;
    public IOFurnance furnace;
    public IODoor door;
    public IOBed bed;
    public IOGardenbed gardenbed;
    public DOTree tree;
    public DOTnt tnt;
    public MobZombie zombie;
    public SharkController sharks;
    public Weather weather;
    /// <summary>
    /// Keyed by the same path that Prefab registers with Resources, such as "Prefabs/Blocks/Dirt";
    /// registering a path a second time replaces the earlier object.
    /// </summary>
    public readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

    /// <summary>
    /// SetParent with worldPositionStays false makes the given x, y and z a local position under
    /// the parent. The tag is set only when one is passed, so untagged objects keep the default.
    /// </summary>
    static GameObject Go(string name, Transform parent, float x = 0, float y = 0, float z = 0, string tag = null)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, z);
        if (tag != null) go.tag = tag;
        return go;
    }

    /// <summary>
    /// Created with a RectTransform for UI layout. Passing active as false leaves a panel hidden
    /// until its owner opens it.
    /// </summary>
    static GameObject Ui(string name, Transform parent, bool active = true)
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The set action runs right after AddComponent and before the component is returned.
    /// Everything is built under inactive roots, and Unity runs Awake only when an inactive object
    /// is activated, so these fields are in place before any Awake reads them.
    /// </summary>
    static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        T c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    static Text Txt(string name, Transform parent) => Add<Text>(Ui(name, parent));

    /// <summary>
    /// The clip is mono at 44100 Hz with seconds × 44100 samples: the default 0.5 s gives 22050
    /// samples and 120 s gives 5,292,000. The clip takes the GameObject's name.
    /// </summary>
    static AudioSource Snd(GameObject go, float seconds = 0.5f) =>
        Add<AudioSource>(go, s => s.clip = AudioClip.Create(go.name, (int)(seconds * 44100), 1, 44100, false));

    /// A box with a mesh child, as the blocks' prefabs are.
    static GameObject Box(string name, Transform parent, float x = 0, float y = 0, float z = 0, float size = 1f)
    {
        GameObject go = Go(name, parent, x, y, z);
        Add<BoxCollider>(go, c => c.size = new Vector3(size, size, size));
        Add<MeshRenderer>(Go("Mesh", go.transform));
        return go;
    }

    /// <summary>
    /// Records the object both in the prefabs dictionary and with Resources under one path, then
    /// returns it so the call can be chained.
    /// </summary>
    GameObject Prefab(string path, GameObject go)
    {
        prefabs[path] = go;
        Resources.Register(path, go);
        return go;
    }

    /// <summary>
    /// Builds everything under two inactive roots. "Prefabs" stays inactive for good, so templates
    /// never run. "Level" is activated only at the end, so every component's fields are set before
    /// it wakes.
    /// </summary>
    public static Level Build()
    {
        var l = new Level();
        Transform p = new GameObject("Prefabs").transform;
        p.gameObject.SetActive(false);
        l.root = new GameObject("Level");
        l.root.SetActive(false);
        Transform r = l.root.transform;

        // Program prints RenderSettings.sun.intensity each status line, so the sun must be
        // registered here.
        RenderSettings.sun = Add<Light>(Go("Sun", r));
        // The MainCamera tag lets Camera.main find this camera; PlayerBehavior.Action casts its
        // rays from Camera.main.
        GameObject camGo = Go("Main Camera", r, 0, 1.6f, -4, "MainCamera");
        l.camera = Add<Camera>(camGo);

        // Prefabs: drops, blocks to build, blocks of the one block, effects, UI pieces.
        var drops = new Dictionary<InventoryItem, GameObject>();
        // Drop templates are 0.3-unit boxes, one for each of the four kinds. The blocks, the
        // one-block blocks, the tree and the mobs below look up their drops here.
        foreach (var (kind, name) in new[] { (InventoryItem.BLOCK_00_DIRT, "Dirt"), (InventoryItem.BLOCK_02_STONE, "Stone"), (InventoryItem.BLOCK_08_WOOD, "Wood"), (InventoryItem.FOOD_2_MEAT, "Meat") })
        {
            GameObject drop = l.Prefab("Prefabs/Drops/" + name, Box(name + " drop", p, size: 0.3f));
            // The drop's mesh is the Box's "Mesh" child at index 0.
            Add<CollectableObject>(drop, c => { c.inventoryItem = kind; c.mesh = drop.transform.GetChild(0); });
            drops[kind] = drop;
        }
        // The third value of each tuple becomes the block's health: 3 for dirt, 6 for stone, and 4
        // each for wood and plank.
        foreach (var (kind, name, health) in new[] { (InventoryItem.BLOCK_00_DIRT, "Dirt", 3f), (InventoryItem.BLOCK_02_STONE, "Stone", 6f), (InventoryItem.BLOCK_08_WOOD, "Wood", 4f), (InventoryItem.BLOCK_09_PLANK, "Plank", 4f) })
        {
            GameObject block = l.Prefab("Prefabs/Blocks/" + name, Box(name, p));
            Add<SavedObject>(block, s => s.inventoryItem = kind);
            // Plank has no drop of its own, so GetValueOrDefault falls back to the wood drop. The
            // fallback is looked up eagerly on each pass and exists because the drop loop above
            // made it.
            Add<DamageableObject>(block, d => { d.inventoryItem = kind; d.health = health; d.prefab = drops.GetValueOrDefault(kind, drops[InventoryItem.BLOCK_08_WOOD]); });
        }
        // The lucky block gets DOLucky (health 2, three items); any other kind gets a
        // DamageableObject with health 3 whose drop is drops[kind], which throws for a kind with
        // no drop entry.
        GameObject OneBlockPrefab(InventoryItem kind, string name)
        {
            GameObject block = l.Prefab("Prefabs/OneBlock/" + name, Box(name, p));
            Add<OneBlock>(block);
            if (kind == InventoryItem.BLOCK_19_LUCKY) Add<DOLucky>(block, d => { d.health = 2; d.itemCounts = 3; });
            else Add<DamageableObject>(block, d => { d.inventoryItem = kind; d.health = 3; d.prefab = drops[kind]; });
            return block;
        }
        // These go under "Prefabs/OneBlock/", so they don't replace the buildable blocks of the
        // same name under "Prefabs/Blocks/".
        GameObject obDirt = OneBlockPrefab(InventoryItem.BLOCK_00_DIRT, "Dirt"), obWood = OneBlockPrefab(InventoryItem.BLOCK_08_WOOD, "Wood");
        GameObject obStone = OneBlockPrefab(InventoryItem.BLOCK_02_STONE, "Stone"), obLucky = OneBlockPrefab(InventoryItem.BLOCK_19_LUCKY, "Lucky");
        // Each effect template removes itself after its AutoDestroy time of 1.
        GameObject Effect(string name) => l.Prefab("Prefabs/Effects/" + name, Add<AutoDestroy>(Go(name, p), a => a.time = 1f).gameObject);

        // The message template removes itself after 2; its texts and image are its own children.
        GameObject msg = l.Prefab("Prefabs/UI/Message", Ui("Message", p));
        Add<UIInfoMenuMsg>(msg, m => { m.nameText = Txt("Name", msg.transform); m.countText = Txt("Count", msg.transform); m.image = Add<Image>(Ui("Image", msg.transform)); });
        Add<AutoDestroy>(msg, a => a.time = 2f);
        // One cell template is shared by the craft menu and the chest menu.
        GameObject cell = l.Prefab("Prefabs/UI/Cell", Ui("Cell", p));
        Add<DetailsView>(cell, d => { d.uimage = Add<Image>(Ui("Image", cell.transform)); d.btn = Add<Button>(cell); d.nameText = Txt("Name", cell.transform); d.againText = Txt("Count", cell.transform); });

        // The bow's arrowPrefab below points at this template.
        GameObject arrow = l.Prefab("Prefabs/Arrow", Go("Arrow", p));
        Add<Arrow>(arrow);
        // The floating wood and the floating chest share the same drift speed of 0.5 and lifetime
        // of 60. The wood is collected as wood, while the chest gets WaterItemChest instead; both
        // feed the sea spawner.
        GameObject floatingWood = l.Prefab("Prefabs/Sea/Wood", Box("Floating wood", p, size: 0.5f));
        Add<WaterItem>(floatingWood, w => { w.speed = 0.5f; w.lifeTime = 60f; });
        Add<CollectableObject>(floatingWood, c => c.inventoryItem = InventoryItem.BLOCK_08_WOOD);
        GameObject floatingChest = l.Prefab("Prefabs/Sea/Chest", Box("Floating chest", p, size: 0.5f));
        Add<WaterItem>(floatingChest, w => { w.speed = 0.5f; w.lifeTime = 60f; });
        Add<WaterItemChest>(floatingChest);

        // Managers.
        GameObject managers = Go("Managers", r);
        // Program reads gameTime and the mobs list from this GameController.
        l.game = Add<GameController>(managers);
        Add<ItemManager>(managers, m => m.itemsList = Resources.Load<ItemManagerSO>("ItemManagerSO"));
        Add<RecipeManager>(managers, m => m.recipesList = Resources.Load<RecipeManagerSO>("RecipeManagerSO"));
        Add<Inventory>(managers);
        // The effect prefabs are made inside this action, so they are registered only when the
        // EffectManager is added.
        Add<EffectManager>(managers, e => { e.effectDie = Effect("Die"); e.effectExplosion = Effect("Explosion"); e.effectDestroy = Effect("Destroy"); e.effectStars = Effect("Stars"); e.materialDamage = new Material(); });
        GameObject sounds = Go("Sounds", managers.transform);
        // Rain lasts 10 s, craft 1 s, and each music clip 120 s; every other sound uses the 0.5 s
        // default.
        SoundManager sm = Add<SoundManager>(sounds, s =>
        {
            s.sndClick = Snd(sounds); s.sndEndGame = Snd(sounds); s.sndWeatherRain = Snd(sounds, 10f); s.sndCraft = Snd(sounds, 1f);
            s.sndBuild = Snd(sounds); s.sndBroke = Snd(sounds); s.sndPlayerDamage1 = Snd(sounds); s.sndPlayerDamage2 = Snd(sounds);
            s.sndOpenUi = Snd(sounds); s.sndCloseUi = Snd(sounds); s.sndPlayerAction = Snd(sounds); s.sndPlayerActionInst = Snd(sounds);
            s.sndAddCoins = Snd(sounds); s.musicDay = Snd(sounds, 120f); s.musicNight = Snd(sounds, 120f);
        });
        // Reuses the AudioSources that SoundManager's action has already filled in, because Add
        // ran that action before it returned sm.
        Add<SfxManager>(sounds, s =>
        {
            s.soundEnabled = s.musicEnabled = true;
            // Thirteen sounds are wrapped in the order listed here; the two musics that follow are
            // day first, then night.
            s.sounds = Array.ConvertAll(new[] { sm.sndClick, sm.sndEndGame, sm.sndWeatherRain, sm.sndCraft, sm.sndBuild, sm.sndBroke, sm.sndPlayerDamage1, sm.sndPlayerDamage2,
                sm.sndOpenUi, sm.sndCloseUi, sm.sndPlayerAction, sm.sndPlayerActionInst, sm.sndAddCoins }, a => new SoundSettings { audioSource = a });
            s.musics = new[] { new SoundSettings { audioSource = sm.musicDay }, new SoundSettings { audioSource = sm.musicNight } };
        });
        GameObject sky = Go("Sky", r);
        // The sky anchor is made as the Sky's own child.
        Sky skyScript = Add<Sky>(sky, s => { s.skyAnchor = Go("Anchor", sky.transform).transform; s.seed = 7f; });
        // The three presets differ in effect level: low also pixelates at 30 frames, while mid and
        // high add shadows at 60 frames.
        l.graphics = Add<GraphicManager>(managers, g =>
        {
            g.graphicsSettingsPresetLow = new GraphicsSettingsPreset { effects = GraphicsEffectLevel.LOW, pixelate = true, frameRate = 30 };
            g.graphicsSettingsPresetMid = new GraphicsSettingsPreset { effects = GraphicsEffectLevel.MID, shadows = true, frameRate = 60 };
            g.graphicsSettingsPresetHigh = new GraphicsSettingsPreset { effects = GraphicsEffectLevel.HIGH, shadows = true, frameRate = 60 };
            g.dayLength = 60f;
            g.dayChangeTime = 2f;
            // The day light has sun intensity 1 and the night light 0.2, so Program's printed sun
            // value moves between these as day turns to night.
            g.lightSettingsDay = new GameLightSettings { sunIntensity = 1f, light = Color.white, ambient = new Color(0.8f, 0.8f, 0.8f), fog = new Color(0.7f, 0.8f, 0.9f), sky = new Color(0.5f, 0.7f, 1f), sunAngle = 50f };
            g.lightSettingsNight = new GameLightSettings { sunIntensity = 0.2f, light = new Color(0.4f, 0.4f, 0.6f), ambient = new Color(0.1f, 0.1f, 0.2f), fog = new Color(0.05f, 0.05f, 0.1f), sky = new Color(0.02f, 0.02f, 0.08f), sunAngle = 330f };
            g.sky = skyScript;
            // Bloom, ambient occlusion, color grading and the resolution scaler go on the camera's
            // object, the same one the GraphicManager controls through cam.
            g.effectBloom = Add<Bloom>(camGo); g.effectAO = Add<AmbientOcclusion>(camGo); g.effectColor = Add<TonemappingColorGrading>(camGo);
            g.cameraResolutionScaler = Add<CameraResolutionScaler>(camGo);
            g.cam = l.camera;
        });
        // The weather object sits 20 units up, and its four particle systems are its children.
        GameObject weather = Go("Weather", r, 0, 20, 0);
        l.weather = Add<Weather>(weather, w =>
        {
            w.psRain = Add<ParticleSystem>(Go("Rain", weather.transform)); w.psSnow = Add<ParticleSystem>(Go("Snow", weather.transform));
            w.cloudRain = Add<ParticleSystem>(Go("Rain clouds", weather.transform)); w.cloudWhite = Add<ParticleSystem>(Go("White clouds", weather.transform));
            w.levelWeathers = new List<WeatherType> { WeatherType.NORMAL, WeatherType.RAIN, WeatherType.SNOW };
        });

        // The player, its tools and the hook.
        GameObject playerGo = Go("Player", r, 0, 1, -3, "Player");
        Add<BoxCollider>(playerGo, c => c.size = new Vector3(1, 2, 1));
        Add<vThirdPersonController>(playerGo);
        Add<vThirdPersonInput>(playerGo);
        Add<vShooterMeleeInput>(Go("Shooter input", playerGo.transform));
        // The head is 0.6 above a player standing at y 1, which puts the camera at height 1.6.
        // CameraManager copies the head's pose to the camera, and PlayerBehavior.Move tilts the
        // head to look up and down.
        Transform head = Go("Head", playerGo.transform, 0, 0.6f, 0).transform;
        GameObject hand = Go("Hand", playerGo.transform, 0.4f, 0.3f, 0.5f);
        Add<PlayerHandBlob>(hand, h => { h.hand = hand.transform; h.speed = 1f; h.anim = Add<Animation>(hand); });
        // The pickaxe is the only tool left active. PlayerBehavior.Fire finds the instrument with
        // GetComponentInChildren, which skips inactive objects by default, so the pickaxe is what
        // fires at start.
        GameObject pickaxe = Go("Pickaxe", hand.transform);
        Add<InstrumentTest1>(pickaxe, i => { i.inventoryItem = InventoryItem.INST_01_PICK_WOOD; i.distance = 3f; i.delay = 0.5f; i.showedObject = pickaxe; });
        // The bare hand starts inactive; PlayerBehavior finds it with
        // GetComponentInChildren<InstrumentHand>(true) when a tool wears out.
        GameObject handTool = Go("Bare hand", hand.transform);
        handTool.SetActive(false);
        Add<InstrumentHand>(handTool, i => { i.inventoryItem = InventoryItem.NONE_HAND; i.distance = 2f; i.showedObject = handTool; });
        GameObject bow = Go("Bow", hand.transform);
        bow.SetActive(false);
        Add<InstrumentBow>(bow, i => { i.inventoryItem = InventoryItem.INST_13_BOW; i.showedObject = bow; i.arrowMesh = Go("Arrow mesh", bow.transform); i.arrowPrefab = arrow; });
        // Two weapons with three slots each make a six-character string in GetIsExistString. In
        // Start, weapon w's slot i reads character 3w + i: "110001" marks weapon 0's slots 0 and 1
        // and weapon 1's slot 2 as taken, and a shorter string leaves the missing slots empty.
        l.player = Add<PlayerBehavior>(playerGo, b =>
        {
            b.itemInfo.inventoryItem = InventoryItem.MOB_PLAYER;
            for (int w = 0; w < 2; w++)
                b.additionalWeapons.Add(new AdditionalWeapon { isExist = new bool[3], bullets = new[] { Go("Bullet", hand.transform), Go("Bullet", hand.transform), Go("Bullet", hand.transform) } });
        });

        // The UI.
        GameObject canvas = Ui("Canvas", r);
        Add<Canvas>(canvas);
        Transform c = canvas.transform;
        // The hook hangs from the hand and fires from it; its end starts hidden, and the button is
        // handed to the hook as the UI it shows and hides.
        GameObject hookButton = Ui("Hook button", c);
        GameObject hookGo = Go("Hook", hand.transform);
        GameObject hookEnd = Go("Hook end", hookGo.transform);
        hookEnd.SetActive(false);
        l.hook = Add<Hook>(hookGo, h => { h.gravity = 9.8f; h.speed = 10f; h.minY = -1f; h.showHideUi = new[] { hookButton }; h.fromPoint = hand.transform; h.hook = hookEnd; h.line = Add<LineRenderer>(hookGo); });
        // Pressing the button calls Hook.Fire.
        Add<Button>(hookButton).onClick.AddListener(l.hook.Fire);

        GameObject infoMenu = Ui("Info menu", c);
        // Inventory.Add sends its messages through UIManager's infoMenu, which is this menu, so
        // the messages appear in this 800 by 400 area.
        RectTransform messages = (RectTransform)Ui("Messages", infoMenu.transform).transform;
        messages.sizeDelta = new Vector2(800, 400);
        UIInfoMenu info = Add<UIInfoMenu>(infoMenu, m => m.transformParentMsg = messages);

        GameObject craft = Ui("Craft menu", c);
        // Builds scroll, then Viewport, then Content, and returns Content, where the craft menu
        // places its cells.
        RectTransform Tab(string name)
        {
            GameObject scroll = Ui(name, craft.transform);
            return (RectTransform)Ui("Content", Ui("Viewport", scroll.transform).transform).transform;
        }
        UICraftMenu craftMenu = Add<UICraftMenu>(craft, m =>
        {
            m.panel = Ui("Panel", craft.transform, false); m.titleText = Txt("Title", craft.transform); m.cell = cell;
            m.contentTabBlock = Tab("Blocks"); m.contentTabItem = Tab("Items"); m.contentTabInst = Tab("Instruments"); m.contentTabFood = Tab("Food");
            m.recipeImage = Add<Image>(Ui("Recipe", craft.transform)); m.recipeText = Txt("Recipe name", craft.transform);
            // The recipe always shows eight element images.
            m.recipeElemnts = new GameObject[8];
            for (int i = 0; i < 8; i++) m.recipeElemnts[i] = Add<Image>(Ui("Element", craft.transform)).gameObject;
            m.craftBtn = Add<Button>(Ui("Craft", craft.transform));
        });
        GameObject chestUi = Ui("Chest menu", c);
        UIChestManager chestManager = Add<UIChestManager>(chestUi, m => { m.panel = Ui("Panel", chestUi.transform, false); m.cell = cell; m.contentInv = (RectTransform)Ui("Inventory", chestUi.transform).transform; m.contentChest = (RectTransform)Ui("Chest", chestUi.transform).transform; });
        GameObject damageUi = Ui("Damage info", c);
        // The health slider runs from 0 to 10.
        UIDamageInfo damageInfo = Add<UIDamageInfo>(damageUi, d => { d.panel = Ui("Panel", damageUi.transform, false); d.itemImage = Add<Image>(Ui("Image", damageUi.transform)); d.itemHealthSlider = Add<Slider>(Ui("Health", damageUi.transform), s => s.maxValue = 10f); d.itemName = Txt("Name", damageUi.transform); });
        // The coin text goes directly under the canvas, not under the "Player info" object.
        UIPlayerInfo playerInfo = Add<UIPlayerInfo>(Ui("Player info", c), i => i.text_coins = Txt("Coins", c));
        GameObject effectsGo = Ui("Effects", c);
        GameObject damageOverlay = Ui("Damage overlay", c, false);
        // The damage overlay starts inactive and carries the UIDamageEffect and its image.
        UIEffects effects = Add<UIEffects>(effectsGo, e =>
        {
            e.health = Ui("Health", c).transform; e.healthText = Txt("Health text", c); e.coins = Ui("Coins icon", c).transform; e.stars = Ui("Stars icon", c).transform;
            e.openInventoryBtn = Ui("Inventory button", c).transform; e.openCraftMenuBtn = Ui("Craft button", c).transform;
            e.damageEffect = Add<UIDamageEffect>(damageOverlay, d => d.image = Add<Image>(damageOverlay));
        });
        // Reuses the coin and star icons that the UIEffects action has just made.
        Add<StatsManager>(effectsGo, s => { s.coins = effects.coins; s.stars = effects.stars; });
        // ColorManager keeps the overlay and a separate start transform, so a restart can put the
        // overlay back in place.
        Add<ColorManager>(effectsGo, m => { m.damageEffectOffset = damageOverlay.transform; m.damageEffectStart = Ui("Damage overlay start", c).transform; });
        Add<TooltipTextManager>(Ui("Tooltip", c), t => { t.titleText = Txt("Title", c); t.descriptionText = Txt("Description", c); });
        GameObject dieUi = Ui("Die menu", c);
        UIDieMenu dieMenu = Add<UIDieMenu>(dieUi, d => d.panel = Ui("Panel", dieUi.transform, false));
        GameObject bookUi = Ui("Book", c);
        UIBook book = Add<UIBook>(bookUi, b => { b.panel = Ui("Panel", bookUi.transform, false); b.title = Txt("Title", bookUi.transform); b.body = Txt("Body", bookUi.transform); b.bookInfo = new[] { new BookInfo { key = "raft", title = "The raft", body = "Craft planks and rope into a raft at the workbench." }, new BookInfo { key = "sea", title = "The sea", body = "Hook what drifts by; beware of the shark." } }; });
        GameObject tipsUi = Ui("One block tips", c);
        OneBlockUiTips tips = Add<OneBlockUiTips>(tipsUi, t => { t.tip = (RectTransform)Ui("Tip", tipsUi.transform).transform; t.offset = new Vector3(0, 1.5f, 0); t.useDistanceScale = true; t.scaleFactor = 5f; t.phasesText = Txt("Phase", c); t.tipText = Txt("Tip text", c); t.fillProgress = Add<Slider>(Ui("Progress", c)); t.blocksCount = Txt("Blocks", c); t.tasks = Txt("Tasks", c); });
        // UIManager gathers the menus that other classes reach through UIManager.Instance:
        // PlayerBehavior uses effects and dieMenu, and Inventory uses infoMenu. The loading screen
        // starts hidden.
        l.ui = Add<UIManager>(canvas, u => { u.craftMenu = craftMenu; u.inventoryMenu = Add<UIInventoryMenu>(Ui("Inventory menu", c)); u.infoMenu = info; u.pauseMenu = Add<UIPauseMenu>(Ui("Pause menu", c)); u.chestManager = chestManager; u.damageInfo = damageInfo; u.playerInfo = playerInfo; u.effects = effects; u.dieMenu = dieMenu; u.book = book; u.loadingMenu = Ui("Loading", c, false); u.oneblock = tips; });
        GameObject storeUi = Ui("Store", c);
        string[] products = { "noads", "weapon1", "weapon2", "weapon3", "weapon4", "weapon5", "weapon6", "coins800", "coins5000", "coins10" };
        l.store = Add<StoreGame>(storeUi, s =>
        {
            s.panel = Ui("Panel", storeUi.transform, false); s.panelNotCoins = Ui("Not enough coins", storeUi.transform, false); s.playerController = l.player;
            // Each id gets two prefixes: "coins800" becomes "com.example.game.coins800" and
            // "com.example.game.ios.coins800". Each product gets three texts of its own.
            s.productUIs = Array.ConvertAll(products, id => new ProductUI { id = "com.example.game." + id, idIos = "com.example.game.ios." + id, title = Txt("Title", storeUi.transform), description = Txt("Description", storeUi.transform), price = Txt("Price", storeUi.transform) });
        });
        l.iap = Add<GameIAP>(Ui("IAP", c), i => { i.iapDebugText = Txt("Debug", c); i.iapDebugConsole = Txt("Console", c); });
        GameObject mobileButton = Ui("Mobile buttons", c);
        // PlayerBehavior reads this input manager's buttons, joystick and touchpad each frame.
        Add<GameInputManager>(managers, g => { g.lockCursor = true; g.mobileButtons = new[] { mobileButton }; g.touchpad = Add<Touchpad>(Ui("Touchpad", c)); });

        // The world: the built blocks of the level, the one block, furniture, mobs and the sea.
        l.world = Add<LevelObject>(Go("World", r));
        // The copies are placed under World while the root is still inactive, so they wake
        // together with the rest of the scene.
        UnityEngine.Object.Instantiate(l.prefabs["Prefabs/Blocks/Plank"], new Vector3(2, 0, 0), Quaternion.identity, l.world.transform);
        UnityEngine.Object.Instantiate(l.prefabs["Prefabs/Blocks/Dirt"], new Vector3(3, 0, 0), Quaternion.identity, l.world.transform);
        GameObject tut = Go("Tutorial arrow", r, 0, 1.5f, 0);
        Add<MeshRenderer>(tut);
        Add<OneBlockTut3>(tut);
        // The tutorial arrow starts hidden, and the one-block manager keeps it as tut_3_go.
        tut.SetActive(false);
        l.oneBlock = Add<OneBlockManager>(Go("One block", r), m =>
        {
            m.tut_3_go = tut;
            // Program prints phaseId. Each phase lists the one-block prefabs it uses and the items
            // its condition needs.
            m.phases = new[]
            {
                new OneBlockPhase { name = "Meadow", blocks = new[] { obDirt, obWood }, condition = new OneBlockPhasesCondition { neededItems = new List<InventoryItem> { InventoryItem.BLOCK_00_DIRT, InventoryItem.BLOCK_08_WOOD } } },
                new OneBlockPhase { name = "Quarry", blocks = new[] { obStone, obLucky }, condition = new OneBlockPhasesCondition { neededItems = new List<InventoryItem> { InventoryItem.BLOCK_02_STONE, InventoryItem.BLOCK_19_LUCKY } } },
                new OneBlockPhase { name = "Sea", blocks = new[] { obDirt, obStone }, condition = new OneBlockPhasesCondition { neededItems = new List<InventoryItem> { InventoryItem.BLOCK_OS_RAFT } } },
            };
        });
        GameObject treeGo = Box("Tree", r, -2, 0.5f, 0);
        // The tree holds a count of 3 and drops the wood template.
        l.tree = Add<DOTree>(treeGo, t => { t.health = 4f; t.count = 3; t.prefab = drops[InventoryItem.BLOCK_08_WOOD]; t.inventoryItem = InventoryItem.BLOCK_08_WOOD; });
        l.tnt = Add<DOTnt>(Box("TNT", r, -6, 0.5f, 2), t => { t.health = 1f; t.timer = 2f; });
        l.chest = Add<IOChest>(Box("Chest", r, 3, 0.5f, -3));
        l.workbench = Add<IOWorkbench>(Box("Workbench", r, -3, 0.5f, -3));
        l.furnace = Add<IOFurnance>(Box("Furnace", r, -4, 0.5f, -3));
        // The Box makes the Mesh child first, so the hinge made here is the second child.
        GameObject doorGo = Box("Door", r, 6, 1, -3);
        l.door = Add<IODoor>(doorGo, d => d.doorPoint = Go("Hinge", doorGo.transform).transform);
        // Moves the mesh (child 0) under the hinge, so turning doorPoint swings the visible door
        // while the collider stays on the root.
        doorGo.transform.GetChild(0).SetParent(l.door.doorPoint, false);
        GameObject bedGo = Box("Bed", r, 5, 0.3f, -6);
        l.bed = Add<IOBed>(bedGo);
        // The bed view sits 1 up and 2 back from the bed and turns to face it; CameraManager uses
        // it as the BobFront point.
        Transform bedView = Go("Bed view", bedGo.transform, 0, 1, -2).transform;
        bedView.LookAt(bedGo.transform.position);
        // In the Normal state the camera follows the head every LateUpdate; in BobFront it follows
        // the bed view.
        Add<CameraManager>(managers, m => { m.cameraTransform = camGo.transform; m.pointNormal = head; m.pointBobFront = bedView; });
        Add<SleepingController>(managers);
        GameObject garden = Box("Garden bed", r, 4, 0.2f, 3);
        l.gardenbed = Add<IOGardenbed>(garden, g => { g.delay = 5f; g.carrotMesh = Go("Carrots", garden.transform); g.potatoMesh = Go("Potatoes", garden.transform); g.wheatMesh = Go("Wheat", garden.transform); });
        GameObject coin = Box("Coin", r, 1, 0.5f, -1, 0.3f);
        // The coin and the star both use the Box's first child as their mesh.
        Add<CollectableObject>(coin, o => { o.inventoryItem = InventoryItem.ITEM_COIN; o.mesh = coin.transform.GetChild(0); });
        GameObject star = Box("Star", r, -1, 0.5f, -1, 0.3f);
        Add<ICStar>(star, o => o.mesh = star.transform.GetChild(0));

        GameObject zombie = Box("Zombie", r, 8, 0.5f, 8);
        // The Rigidbody is kinematic, so the mob's own code moves it and physics doesn't.
        zombie.tag = "Enemy";
        Add<Rigidbody>(zombie, b => b.isKinematic = true);
        l.zombie = Add<MobZombie>(zombie, m =>
        {
            m.animator = Add<Animator>(zombie); m.itemInfo.inventoryItem = InventoryItem.MOB_ZOMBIE; m.itemInfo.enemyTag = "Player";
            m.behaviourType = MobBehaviourType.AGRESSIVE; m.timeMove = 5f; m.timeStay = 2f; m.timeAttack = 1f; m.currentSpeed = 1f;
            // The zombie is aggressive: it sees the player from 20 and attacks within 1.5. On
            // death it drops the meat template.
            m.seeDist = 20f; m.attackDist = 1.5f; m.attackForce = 10f; m.useDestroyDelay = true; m.droppedGOs = new[] { drops[InventoryItem.FOOD_2_MEAT] }; m.sndRnd = Snd(zombie);
        });
        GameObject sheep = Box("Sheep", r, -8, 0.5f, 6);
        Add<Rigidbody>(sheep, b => b.isKinematic = true);
        // The sheep has no Enemy tag and no attack values; it moves at half speed and also drops
        // meat.
        Add<MobAnimal>(sheep, m => { m.animator = Add<Animator>(sheep); m.itemInfo.inventoryItem = InventoryItem.MOB_SHEEP; m.itemInfo.enemyTag = "Player"; m.timeMove = 4f; m.timeStay = 3f; m.currentSpeed = 0.5f; m.droppedGOs = new[] { drops[InventoryItem.FOOD_2_MEAT] }; });
        GameObject skeleton = Box("Skeleton", r, -10, 0.5f, -10);
        skeleton.tag = "Enemy";
        Add<Rigidbody>(skeleton, b => b.isKinematic = true);
        Add<MobSkeleton>(skeleton, m => { m.animator = Add<Animator>(skeleton); m.itemInfo.inventoryItem = InventoryItem.MOB_SKELETON; m.itemInfo.enemyTag = "Player"; m.timeMove = 5f; m.timeStay = 2f; m.timeAttack = 1.5f; m.currentSpeed = 0.8f; m.seeDist = 10f; m.attackDist = 1.5f; m.attackForce = 5f; });
        Add<MobBat>(Go("Bat", r, 0, 0.8f, 6));

        GameObject sea = Go("Sea", r, 0, 0, 20);
        Add<MeshRenderer>(sea);
        Add<WaterEffect>(sea);
        // The shark template lives under the inactive Prefabs holder and already targets the
        // player's transform. SharkController spawns from it under the sea object.
        GameObject shark = l.Prefab("Prefabs/Sea/Shark", Box("Shark", p, size: 2f));
        Add<Shark>(shark, s => { s.speed = 3f; s.newPointDelay = 4f; s.minY = -2f; s.maxY = -0.5f; s.maxRadius = 10f; s.health = 30f; s.damage = 20f; s.itemInfo.inventoryItem = InventoryItem.MOB_OS_SHARK; s.enemy = playerGo.transform; });
        l.sharks = Add<SharkController>(sea, s => { s.respawnDelay = 5f; s.checkDelay = 1f; s.sharkPrefab = shark; s.parent = sea.transform; });
        // Spawns the floating wood and the floating chest at a radius between 8 and 12.
        Add<WaterItemsSpawner>(sea, s => { s.delay = 4f; s.delayRndRange = 1f; s.radMin = 8f; s.radMax = 12f; s.gos = new[] { floatingWood, floatingChest }; });

        Add<MainMenuCameraMove>(Go("Menu camera", r, 0, 5, -10));
        Add<MainMenuMobRotation>(Go("Menu mob", r, 0, 0, -12), m => { m.speed = 1f; m.delay = 3f; m.skySpeed = 2f; });
        Add<MeshRenderer>(Go("Block cast", r, 0, 1, 2)).gameObject.AddComponent<CreateBlockCastEffect>();

        // Activating the root wakes every component built above at once, with all of its fields
        // already set.
        l.root.SetActive(true);
        return l;
    }
}
