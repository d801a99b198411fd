// The host's part of the start, as Unity's scenes and prefabs would do it: registers the "Game" level and the
// prefabs that the scripts load by name, and builds in code only the objects that the scripts look up or are
// wired to. Engine scenes are not written: there is no art, the house holds only a few of its objects.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.ImageEffects;

public static partial class House
{
    // The controls of the two local players, as the inspector sets them on Player1Input and Player2Input:
    // the button's name, then its key for player 1 and for player 2.
    static readonly string[,] controls =
    {
        { "Forward", "W", "UpArrow" }, { "Back", "S", "DownArrow" }, { "Right", "D", "RightArrow" }, { "Left", "A", "LeftArrow" },
        { "Run", "LeftShift", "RightShift" }, { "Jump", "Space", "RightControl" }, { "Crouch", "C", "RightAlt" },
        { "Interact", "E", "Slash" }, { "Use", "F", "Period" }, { "Drop", "G", "Comma" }, { "Chat", "T", "None" },
        { "Menu", "Escape", "Backspace" }, { "LookUp", "None", "I" }, { "LookDown", "None", "K" },
        { "LookRight", "None", "L" }, { "LookLeft", "None", "J" }, { "Prone", "Z", "Minus" },
    };

    // Registers the level and the prefabs, loads the game and runs its first frame.
    public static void Start()
    {
        // Reset comes first, so the level and prefabs registered next are the only ones. BuildGame
        // is passed as the builder of "Game", not called here.
        Engine.Reset();
        Engine.AddLevel("Game", BuildGame);
        // The prefabs must be registered before the level loads, because BuildGame calls
        // Resources.Load("Key") and wires the result to the ItemSpawner.
        Engine.Build(BuildPrefabs);
        Application.LoadLevel("Game");
        // Driver.Frame also calls Engine.Step, so this frame runs before any typed line is read.
        Engine.Step();
    }

    // ---- building blocks ----

    static GameObject Obj(string name, GameObject parent, params Type[] components)
    {
        // With worldPositionStays false, the child keeps a zero local position and sits at its
        // parent's origin until moved. A null parent leaves the object at the scene root.
        var go = new GameObject(name, components);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }

    static T Add<T>(string name, GameObject parent) where T : Component => Obj(name, parent).AddComponent<T>();

    static Text Label(string name, GameObject parent, string text)
    {
        var t = Obj(name, parent, typeof(RectTransform)).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// Listeners are added in the order given, and a click runs them in that order. For example,
    /// LocalGame calls PhotonOfflineMode before CreateOfflineGame.
    /// </summary>
    static Button Btn(string name, GameObject parent, params UnityAction[] onClick)
    {
        var b = Obj(name, parent, typeof(RectTransform)).AddComponent<Button>();
        // The button's child label is named "Text" and shows the button's own name, so Driver
        // prints it as "[Text] LocalGame".
        Label("Text", b.gameObject, name);
        foreach (var a in onClick) b.onClick.AddListener(a);
        return b;
    }

    static Toggle Tgl(string name, GameObject parent, UnityAction<bool> onChange, Action<SetToggle> show)
    {
        var t = Obj(name, parent, typeof(RectTransform)).AddComponent<Toggle>();
        Label("Label", t.gameObject, name);
        t.onValueChanged.AddListener(onChange);
        // The caller's lambda receives the new SetToggle and sets the one show flag that belongs
        // to this option, for example s => s.showVS = true.
        show(t.gameObject.AddComponent<SetToggle>());
        return t;
    }

    static GameObject Menu(string name, GameObject parent, string title)
    {
        var m = Obj(name, parent, typeof(RectTransform));
        // A null title adds no label, so the placeholder menus made by Menus have no children.
        if (title != null) Label("Title", m, title);
        return m;
    }

    static GameObject[] Menus(GameObject parent, int count, params GameObject[] named)
    {
        var menus = new GameObject[count];
        // Given slots are used where they are non-null; every other slot gets a placeholder.
        // Menus(menuRoot, 20, main, options) gives main at 0, options at 1 and "Menu2".."Menu19"
        // after them. That is why other builders rename menus[13], [14], [15] and [18], and why
        // ChangeToMenu(1) opens the options.
        for (int i = 0; i < count; i++) menus[i] = i < named.Length && named[i] != null ? named[i] : Menu("Menu" + i, parent, null);
        return menus;
    }

    static MenuController MenuCtl(GameObject go, GameObject[] menus, EventSystem ev, bool waitToShow)
    {
        var mc = go.AddComponent<MenuController>();
        mc.menus = menus;
        // startBtn matches menus in length, with every entry left null.
        mc.startBtn = new GameObject[menus.Length];
        mc.eventSys = ev;
        mc.waitToShow = waitToShow;
        return mc;
    }

    static ImgFade Fader(string name, GameObject parent)
    {
        // Both the Image and the ImgFade start disabled. The main Fader turns its script back on
        // in BuildGame, while the two player faders stay off.
        var f = Obj(name, parent, typeof(RectTransform), typeof(Image)).AddComponent<ImgFade>();
        f.fadeTime = 1;
        f.GetComponent<Image>().enabled = false;
        f.enabled = false;
        return f;
    }

    static ActionText Announcer(string name, GameObject parent)
    {
        var announcer = Obj(name, parent, typeof(RectTransform), typeof(Text), typeof(AudioSource)).AddComponent<ActionText>();
        // The announcer carries a single clip, named Ding.
        announcer.clips = new[] { new AudioClip("Ding", 1) };
        return announcer;
    }

    static ActionInput Controls(int player)
    {
        var input = Obj("Player" + player + "Input", null).AddComponent<ActionInput>();
        input.player = player.ToString();
        // There is one button for each row of controls, and the player number picks the key
        // column. For example, Controls(2) gives Jump the key RightControl. Player 0 would pick
        // the names column, so only 1 or 2 make sense.
        input.btn = new button[controls.GetLength(0)];
        for (int i = 0; i < input.btn.Length; i++)
            input.btn[i] = new button
            {
                name = controls[i, 0], keycodes = new[] { controls[i, player], "None", "None" }, useToggle = new bool[3],
                isToggled = new bool[3], axis = new[] { "0", "0", "0" }, axisDirection = new float[3], main = input,
            };
        input.useKeyboardOnly = true;
        return input;
    }

    // ---- the prefabs ----

    static void BuildPrefabs()
    {
        var status = Obj("BabyStatus", null, typeof(RectTransform));
        var statusText = status.AddComponent<BabyStatusText>();
        statusText.statusTxt = Label("Status", status, "");
        statusText.healthTxt = Label("Health", status, "");
        statusText.tempTxt = Label("Temperature", status, "");
        statusText.oxyTxt = Label("Oxygen", status, "");
        // Each rating array holds one word, so whichever rating the status text picks has exactly
        // one choice.
        statusText.perfect = new[] { "Perfect" }; statusText.good = new[] { "Good" }; statusText.okay = new[] { "Okay" };
        statusText.bad = new[] { "Bad" }; statusText.horrible = new[] { "Horrible" };
        // This one status object is shared: every player prefab built below receives it, and the
        // dad's targeting receives it twice.
        Engine.AddPrefab("BabyStatus", status);
        var smoke = Obj("Smoke", null);
        Engine.AddPrefab("Smoke", smoke);
        // Key carries the "Grab" tag like the fork. BuildGame loads it by name for the
        // ItemSpawner.
        var key = Obj("Key", null, typeof(PhotonView), typeof(BoxCollider));
        key.tag = "Grab";
        Engine.AddPrefab("Key", key);

        // The loop registers four prefabs: "dadObj", "babyObj", "dadObj 1" and "babyObj 1". Each
        // is a separate Player call, so they are distinct objects sharing the one status and
        // smoke.
        foreach (string suffix in new[] { "", " 1" })
        {
            Engine.AddPrefab("dadObj" + suffix, Player(true, status));
            Engine.AddPrefab("babyObj" + suffix, Player(false, status, smoke));
        }
    }

    // A player: the root moves, child 0 is its camera, child 1 its model, child 2 its death camera.
    static GameObject Player(bool dad, GameObject status, GameObject smoke = null)
    {
        string who = dad ? "Dad" : "Baby";
        var root = Obj(dad ? "dadObj" : "babyObj", null, typeof(CharacterController), typeof(PhotonView), typeof(NetworkMovement));
        // The layer and the capsule differ by role: the dad is 1.8 m tall and the baby 0.6 m, both
        // with a 0.3 m radius.
        root.layer = dad ? 9 : 8;
        var cc = root.GetComponent<CharacterController>();
        cc.height = dad ? 1.8f : 0.6f;
        cc.radius = 0.3f;
        var fps = root.AddComponent<FirstPersonController>();

        // The child order in the comment above comes from creation order: cam, model, deathCam.
        // The baby's later Fire child becomes child 3 and leaves indices 0 to 2 intact.
        var cam = Obj(who + "Cam", root, typeof(Camera), typeof(AudioListener), typeof(NetworkMovement), typeof(SunShafts),
                      typeof(DepthOfField), typeof(SSAOPro), typeof(Antialiasing));
        cam.tag = "MainCamera";
        // The eye sits 0.7 m above the root's centre for the dad and 0.2 m for the baby.
        cam.transform.localPosition = new Vector3(0, dad ? 0.7f : 0.2f, 0);
        cam.GetComponent<AudioListener>().enabled = false;
        var fx = cam.AddComponent<SpecFXHelper>();
        // SpecFXHelper is pointed at the four effect components that were created on this same
        // camera.
        fx.ssComp = cam.GetComponent<SunShafts>(); fx.dofComp = cam.GetComponent<DepthOfField>();
        fx.aoComp = cam.GetComponent<SSAOPro>(); fx.fxaaComp = cam.GetComponent<Antialiasing>();
        var menuHelper = cam.AddComponent<InGameMenuHelper>();
        cam.AddComponent<SplitscreenHelper>();

        var model = Obj(who + "Model", root, typeof(Animator), typeof(SkinnedMeshRenderer));
        var head = Add<ParRotation>("Head", model);
        // The head follows the camera's transform.
        head.target = cam.transform;
        Obj(who + "HoldPos", model);

        var deathCam = Obj(who + "DeathCam", root, typeof(Camera), typeof(SimpleSmoothMouseLook));
        // The death camera sits 3 m up and 3 m behind the root. It starts inactive, and both
        // DeathCam and the menu helper reference it.
        deathCam.transform.localPosition = new Vector3(0, 3, -3);
        var death = deathCam.AddComponent<DeathCam>();
        death.target = root.transform;
        death.mouseLook = deathCam.GetComponent<SimpleSmoothMouseLook>();
        deathCam.SetActive(false);
        menuHelper.deathCam = deathCam;

        if (dad)
        {
            model.AddComponent<DadAnimator>();
            var tased = model.AddComponent<TasedEffect>();
            tased.tasedFx = Obj("TasedFx", model);
            tased.tasedFx.SetActive(false);
            var powers = root.AddComponent<DadPowerUps>();
            // The three power-up arrays run in parallel, one entry each, so index 0 describes
            // DadBod in all three.
            powers.powerUpRewards = new[] { "DadBod" };
            powers.powerUpNames = new[] { "Dad Bod" };
            powers.powerUpDescriptions = new[] { "Lift the heavy stuff!" };
            // The left hold point hangs off the camera, not the model, so it turns with the dad's
            // view.
            Obj("LeftDadHoldPos", cam).transform.localPosition = new Vector3(-0.2f, -0.2f, 0.4f);
            var targeting = root.AddComponent<DadItemTargeting>();
            targeting.cam = cam.transform;
            targeting.camComp = cam.GetComponent<Camera>();
            // The dad reaches 2 m, twice the baby's 1 m at the other ItemTargeting below.
            targeting.rayDis = 2;
            targeting.isDad = true;
            targeting.fpsController = fps;
            targeting.babyStatObjPrefab = targeting.babyStatObjPrefab2 = status;
            var crouch = root.AddComponent<Crouch>();
            crouch.cam = cam.transform;
            crouch.crouchBone = Obj("Spine", model).transform;
            // Crouch and prone heights are negative offsets on the camera: -0.5 when crouching and
            // -1 when prone.
            crouch.crouchHeight = -0.5f;
            crouch.proneHeight = -1;
            crouch.proneDis = 0.5f;
            var breaking = root.AddComponent<BreakingDad>();
            breaking.dadSkin = model.GetComponent<SkinnedMeshRenderer>();
            // BreakingDad's skin gets three bare materials.
            breaking.dadSkin.materials = new[] { new Material((Shader)null), new Material((Shader)null), new Material((Shader)null) };
        }
        else
        {
            model.AddComponent<BabyAnimator>();
            var targeting = root.AddComponent<ItemTargeting>();
            targeting.cam = cam.transform;
            targeting.camComp = cam.GetComponent<Camera>();
            targeting.rayDis = 1;
            targeting.fpsController = fps;
            var stats = root.AddComponent<BabyStats>();
            root.AddComponent<ImpactReceiver>();
            root.AddComponent<GivePills>();
            // The targeting and the stats are linked both ways through the components added here:
            // targeting gets the stats, and the stats get the model, cameras and controller.
            targeting.babyStats = stats;
            stats.babyRend = model.GetComponent<SkinnedMeshRenderer>();
            // Bloom is added to the baby's camera only here, after SpecFXHelper has already taken
            // its four effects.
            stats.bloomEffect = cam.AddComponent<Bloom>();
            stats.mainCam = cam;
            stats.deathCam = deathCam;
            stats.controlScript = fps;
            stats.babyModel = model;
            stats.headBone = head.gameObject;
            stats.smokeEffect = smoke;
            stats.fireStuff = Obj("Fire", root);
            stats.fireStuff.SetActive(false);
            stats.yellSound = root.AddComponent<AudioSource>();
            // Healthy and freeze are both white. The healthy value goes into two fields,
            // healthyColor and healthyCol.
            stats.healthyColor = stats.healthyCol = Color.white;
            stats.sickColor = Color.green; stats.burntColor = Color.red; stats.drownColor = Color.blue;
            stats.freezeColor = Color.white; stats.dyingCol = Color.black;
        }
        return root;
    }

    // ---- the level ----

    static void BuildGame()
    {
        // This one EventSystem is handed to both menu controllers below.
        var ev = Obj("EventSystem", null).AddComponent<EventSystem>();
        Obj("SteamManager", null).AddComponent<SteamManager>();
        var achievements = Obj("AchievementManager", null).AddComponent<AchievementManager>();
        // This builds 25 achievements, Achievement1 to Achievement25, each with an unlockedValue
        // of 1.
        achievements.achievements = Enumerable.Range(1, 25).Select(i => new Achievement { name = "Achievement" + i, unlockedValue = 1 }).ToArray();

        // Online and Pieces find this HUD again by the name "Canvas".
        var hud = Obj("Canvas", null, typeof(RectTransform), typeof(Canvas));
        Announcer("ActionText", hud);
        Announcer("CenterBig", hud);
        Announcer("CenterSmall", hud);
        Announcer("CenterSmaller", hud);
        Label("PressSpaceToSpectate", hud, "").enabled = false;

        // Mends, Online and Pieces look this object up by the name "NetworkManager".
        var net = Obj("NetworkManager", null, typeof(PhotonView), typeof(AudioSource));
        var pnm = net.AddComponent<PhotonNetworkManager>();
        pnm.aud = net.GetComponent<AudioSource>();
        pnm.daddySong = new AudioClip("DaddySong", 120);
        pnm.babySong = new AudioClip("BabySong", 120);
        pnm.dadNames = new[] { "Dad", "Pops", "Big Daddy" };
        pnm.version = "1";
        pnm.dadSpawnPos = Obj("DadSpawn", null).transform;
        // The dad spawns at the origin, and the baby 5 m along x at (5, 0.3, 0).
        pnm.dadSpawnPos.position = new Vector3(0, 1, 0);
        pnm.babySpawnPos = Obj("BabySpawn", null).transform;
        pnm.babySpawnPos.position = new Vector3(5, 0.3f, 0);
        pnm.petsObj = Obj("Pets", null);
        pnm.petsObj.SetActive(false);
        // BuildOnline later adds the lobby field's onEndEdit listener.
        pnm.lobbyInputField = Obj("LobbyName", hud, typeof(RectTransform)).AddComponent<InputField>();
        // Each game mode gets its own lobby, each with eight dad name labels and eight baby name
        // labels.
        pnm.lobbyList = Lobby("FamilyGatheringLobby");
        pnm.lobbyList2 = Lobby("HungryGamesLobby");
        pnm.lobbyList3 = Lobby("DadlympicsLobby");
        pnm.lobbyList4 = Lobby("DaddysNightmareLobby");
        var fader = Fader("Fader", hud);
        // Only the ImgFade script is switched on; its Image stays disabled, as Fader left it.
        fader.enabled = true;
        pnm.fader = fader.gameObject;

        // The chat object is named "InputField", and Driver's "remote say" finds it by that name
        // to reach its PhotonView.
        var chat = Obj("InputField", hud, typeof(RectTransform), typeof(InputField), typeof(PhotonView));
        var rpcChat = chat.AddComponent<RpcChat>();
        // The chat text is a separate label on the HUD, not a child of the chat field.
        rpcChat.chatText = Label("ChatText", hud, "");
        pnm.chatBox = chat;

        var spawner = Obj("ItemSpawner", null).AddComponent<ItemSpawner>();
        // chanceOfSpawnMid holds four zeros.
        spawner.chanceOfSpawnMid = new int[4];
        spawner.key = (GameObject)Resources.Load("Key");
        spawner.keySpawns = new[] { Obj("KeySpawn", null).transform };
        // There is one key spawn, at (-3, 0.5, 3).
        spawner.keySpawns[0].position = new Vector3(-3, 0.5f, 3);
        pnm.itemSpawner = spawner.gameObject;

        // The in-game screens: the clock, and each local player's half of the split screen.
        var inGameUI = Obj("InGameUI", null, typeof(RectTransform), typeof(Canvas));
        var clock = Obj("Clock", inGameUI, typeof(RectTransform), typeof(Text)).AddComponent<DigitalClock>();
        var elements = Obj("InGameElements", inGameUI, typeof(RectTransform));
        // The empty suffix makes SightText, Reticle and HealthObj for the shared screen. SplitUI
        // makes SightText1, SightText2 and so on.
        PlayerUI(elements, "");
        pnm.player1UI = SplitUI("Player1IngameUI", inGameUI, "1");
        pnm.player2UI = SplitUI("Player2IngameUI", inGameUI, "2");
        pnm.player1fader = Fader("Player1Fader", inGameUI).gameObject;
        pnm.player2fader = Fader("Player2Fader", inGameUI).gameObject;

        var gsc = Obj("GameStateController", null, typeof(PhotonView), typeof(AudioSource)).AddComponent<GameStateController>();
        gsc.clocks = new[] { clock.gameObject };
        gsc.inGameUI = inGameUI;
        gsc.radio = gsc.GetComponent<AudioSource>();
        // The clock and the controller are wired both ways: the controller lists the clock, and
        // the clock points back at the controller's object.
        clock.gameStateController = gsc.gameObject;
        pnm.gameStateController = gsc.gameObject;

        var inGame = Obj("InGameMenu", null, typeof(RectTransform));
        var pause = Menu("PauseMenu", inGame, "Paused");
        Btn("QuitToMainMenu", pause);
        var dadWins = Menu("DadWinsMenu", inGame, "Daddy wins! Mommy is home.");
        var babyWins = Menu("BabyWinsMenu", inGame, "Baby wins!");
        var dadLeft = Menu("DadLeftMenu", inGame, "Daddy left the game.");
        var babyLeft = Menu("BabyLeftMenu", inGame, "The baby left the game.");
        // This gives pause at 0, dadWins at 1, babyWins at 2, dadLeft at 3, babyLeft at 4, and
        // placeholders at 5 to 12.
        var inGameMenu = MenuCtl(inGame, Menus(inGame, 13, pause, dadWins, babyWins, dadLeft, babyLeft), ev, true);
        // Child 0 of the pause menu is its title, and child 1 is the QuitToMainMenu button made
        // above. Its listener can only be added now, once inGameMenu exists.
        pause.transform.GetChild(1).GetComponent<Button>().onClick.AddListener(() => inGameMenu.StartCoroutine(inGameMenu.QuitToMainMenu()));
        // Each win menu gets a Rematch button, which becomes its child after the title.
        foreach (var end in new[] { dadWins, babyWins }) Btn("Rematch", end, pnm.OfflineRematch);
        gsc.inGameMenu = inGame;
        pnm.inGameMenu = inGame;
        pnm.rematcher = Prefab("Rematcher", () => Obj("Rematcher", null, typeof(RematchHelper)));

        var p1 = Controls(1);
        var p2 = Controls(2);
        // Only player 1's controls get the chat.
        p1.rpcChat = rpcChat;
        pnm.player1Input = p1;
        pnm.player2Input = p2;

        // The main menu. SetOptions and the options menu come first, so that their scripts start (applying the kept
        // options) before MenuController hides the options menu.
        Obj("SetOptions", null, typeof(SetOptions));
        // The options menu is built without a parent and moved under Menu further down, once Menu
        // exists.
        var options = Options(null, pnm, rpcChat);
        // Both split-menu fields on the network manager point at this one controller, which
        // BuildMends finds again by name.
        var split = pnm.splitMenu = pnm.splitMenu2 = Obj("SplitOptions", options, typeof(RectTransform)).AddComponent<SplitOptionsController>();
        split.dispText = Label("Display", split.gameObject, "");
        Tgl("WideSplitScreen", split.gameObject, split.ToggleWideSplit, s => s.showUseVertSplit = true);
        var menuRoot = Obj("Menu", null, typeof(RectTransform));
        // SetParent with false keeps the options menu's local placement under its new parent.
        options.transform.SetParent(menuRoot.transform, false);
        Obj("MenuCamera", null, typeof(Camera), typeof(SunShafts), typeof(DepthOfField), typeof(SSAOPro), typeof(Antialiasing));
        var main = Menu("MainMenu", menuRoot, "Who's Your Daddy");
        // Only main and options are given, so indices 2 to 19 are placeholders until other
        // builders rename them.
        var menu = MenuCtl(menuRoot, Menus(menuRoot, 20, main, options), ev, false);
        // The menu camera is looked up by name, the one made just above.
        menu.menuCam = GameObject.Find("MenuCamera");
        Btn("LocalGame", main, pnm.PhotonOfflineMode, pnm.CreateOfflineGame);
        Btn("Options", main, () => menu.ChangeToMenu(1));
        Btn("Quit", main, () => menu.StartCoroutine(menu.QuitGame()));
        Btn("Back", options, () => menu.ChangeToMenu(0));
        pnm.menuObj = menuRoot;

        // This runs last because Online, Pieces and Mends look up objects made above by name:
        // Menu, MainMenu, NetworkManager, Canvas, GameStateController and SplitOptions.
        BuildHouse();
    }

    static PlayerNames Lobby(string name)
    {
        var lobby = Obj(name, null, typeof(PhotonView)).AddComponent<PlayerNames>();
        lobby.daddyNames = Enumerable.Range(0, 8).Select(i => Label("Daddy" + i, lobby.gameObject, "")).ToArray();
        lobby.babyNames = Enumerable.Range(0, 8).Select(i => Label("Baby" + i, lobby.gameObject, "")).ToArray();
        return lobby;
    }

    static void PlayerUI(GameObject parent, string player)
    {
        Label("SightText" + player, parent, "");
        Obj("Reticle" + player, parent, typeof(RectTransform), typeof(Image));
        // The health image starts disabled, in the shared UI as in each split UI.
        Obj("HealthObj" + player, parent, typeof(RectTransform), typeof(Image)).GetComponent<Image>().enabled = false;
    }

    static GameObject SplitUI(string name, GameObject parent, string player)
    {
        var ui = Obj(name, parent, typeof(RectTransform), typeof(Canvas), typeof(CanvasScaler), typeof(CanvasHelper));
        // CanvasHelper is pointed at this UI's own Canvas and CanvasScaler.
        ui.GetComponent<CanvasHelper>().canvas = ui.GetComponent<Canvas>();
        ui.GetComponent<CanvasHelper>().cScale = ui.GetComponent<CanvasScaler>();
        PlayerUI(ui, player);
        // Both split UIs start inactive.
        ui.SetActive(false);
        return ui;
    }

    // The options menu: its settings are kept in PlayerPrefs and shown again at the next start.
    static GameObject Options(GameObject parent, PhotonNetworkManager pnm, RpcChat rpcChat)
    {
        var options = Menu("OptionsMenu", parent, "Options");
        var oc = options.AddComponent<OptionsController>();
        oc.musicSource = pnm.aud;
        oc.chatScript = rpcChat;
        // The chat field is the InputField on the same object as RpcChat.
        oc.chatField = rpcChat.GetComponent<InputField>();
        oc.chatBox = Obj("ChatBackground", options, typeof(RectTransform)).AddComponent<Image>();
        oc.dispText = Label("Monitor", options, "");
        oc.resText = Label("Resolution", options, "");
        oc.aaText = Label("AntiAliasing", options, "");
        Tgl("InvertMouseY", options, oc.ToggleMouseY, s => s.showIMY = true);
        Tgl("VSync", options, oc.ToggleVSync, s => s.showVS = true);
        Tgl("HideChat", options, oc.ToggleHideChat, s => s.showChat = true);
        Tgl("MuteBabyScreams", options, oc.ToggleBabyScreams, s => s.showBabyScreams = true);
        Btn("LowerResolution", options, oc.LowerResText);
        Btn("RaiseResolution", options, oc.RaiseResText);
        Tgl("FullScreen", options, oc.ToggleFullScreen, s => s.showFS = true);
        Btn("ApplyResolution", options, () => oc.StartCoroutine(oc.SetRes()));
        Tgl("LowQualityTextures", options, oc.ToggleTextures, s => s.showUseLowQualTextures = true);
        Btn("RaiseAA", options, oc.RaiseAA);
        var volume = Obj("MasterVolume", options, typeof(RectTransform)).AddComponent<Slider>();
        volume.onValueChanged.AddListener(oc.ControlVolume);
        volume.gameObject.AddComponent<SetSlider>();
        var music = Obj("MusicVolume", options, typeof(RectTransform)).AddComponent<Slider>();
        music.onValueChanged.AddListener(oc.ControlMusicVolume);
        var musicSlide = music.gameObject.AddComponent<SetSlider>();
        // The master volume slider keeps SetSlider's default flags. The music slider clears
        // audSlide and sets musicSlide.
        musicSlide.audSlide = false;
        musicSlide.musicSlide = true;
        return options;
    }

    // A few of the house's objects: the floor, a door in front of the dad, a stove in front of the baby.
    static void BuildHouse()
    {
        var floor = Obj("Floor", null, typeof(BoxCollider));
        floor.transform.position = new Vector3(0, -0.5f, 0);
        // The floor is 1 m thick and centred at y = -0.5, so its top is at y = 0, where the spawn
        // heights are measured from.
        floor.GetComponent<BoxCollider>().size = new Vector3(100, 1, 100);
        var door = Obj("Door", null, typeof(BoxCollider), typeof(PhotonView));
        door.layer = 8;
        door.tag = "Open";
        door.transform.position = new Vector3(0, 1.7f, 1.2f);
        // The door is centred 1.2 m in front of the dad's spawn. It is 2 m tall, 1 m wide and 0.1
        // m thick.
        door.GetComponent<BoxCollider>().size = new Vector3(1, 2, 0.1f);
        var d = door.AddComponent<Door>();
        d.dir = 1;

        // A stove in front of the baby: its knob turns it on, and a baby on its top gets hot.
        var stove = Obj("Stove", null, typeof(BoxCollider), typeof(PhotonView), typeof(MeshRenderer));
        stove.layer = 8;
        stove.tag = "Turn On";
        stove.transform.position = new Vector3(5, 0.5f, 0.8f);
        stove.GetComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
        var oven = stove.AddComponent<Oven>();
        oven.coilRenderer = stove.GetComponent<MeshRenderer>();
        // cookSpeed is set to 150.
        oven.cookSpeed = 150;
        var top = Obj("StoveTop", null, typeof(BoxCollider));
        top.transform.position = new Vector3(5, 0.3f, 2);
        top.GetComponent<BoxCollider>().isTrigger = true;
        var heat = top.AddComponent<SendObjMessage>();
        heat.obj = stove;
        // The stove top is a trigger that sends AddBaby and RemoveBaby to the stove object.
        heat.message = "AddBaby";
        heat.removeMessage = "RemoveBaby";
        // Online, Pieces and Mends look up only objects that BuildGame made before calling
        // BuildHouse.
        BuildPlayerJobs();
        BuildChallenges();
        BuildOnline();
        BuildPieces();
        BuildMends();
    }

    // Each area of the game adds, in a file of its own, the objects its jobs need.
    static partial void BuildPlayerJobs();
    /// <summary>
    /// Under C#'s rules, a void partial method with no implementing part is removed along with its
    /// call.
    /// </summary>
    static partial void BuildChallenges();
    static partial void BuildOnline();
    static partial void BuildPieces();
    static partial void BuildMends();

    // A prefab that the level's objects are wired to, built once and kept across level loads.
    static GameObject Prefab(string name, Func<GameObject> build)
    {
        // Resources.Load is tried first, and build runs only when the name is not yet registered.
        // Later calls with the same name, such as the Rematcher on a second load of the level,
        // return the registered object.
        var prefab = (GameObject)Resources.Load(name);
        if (prefab == null) Engine.AddPrefab(name, prefab = build());
        return prefab;
    }
}
