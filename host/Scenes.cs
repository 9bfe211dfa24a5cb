// The game's scenes as code: each builds what its scene file would hold, with the inspector
// fields set and the UI buttons wired. Art and sound are blank placeholders with a name.
// Build order: Intro 0, Main 1, the close-ups, the ghost scenes.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Each builder fills a fresh scene with new GameObjects and sets their fields the way an inspector
/// would; Register hands the builders to Engine by scene name, and the helpers at the bottom create
/// the objects.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The main scene makes one open button per entry, named "Open" plus the scene name with
    /// "CloseUp" removed, so "CloseUpDoor" gives "OpenDoor" and "Chalk" gives "OpenChalk".
    /// </summary>
    public static readonly string[] CloseUps = { "Chalk", "Board", "BookShelf", "Desk", "Maze", "CloseUpDoor", "Box" };
    /// <summary>
    /// Set by the first Register call; later calls return at once, so no scene name is added twice.
    /// </summary>
    static bool registered;

    public static void Register()
    {
        if (registered)
            return;
        registered = true;
        // These names must match the strings used elsewhere, such as "Ghost1" on the main scene's
        // ghosts and "Intro" as Program's default start.
        Engine.AddScene("Intro", Intro);
        Engine.AddScene("Main", MainScene);
        Engine.AddScene("Chalk", Chalk);
        Engine.AddScene("Board", Board);
        Engine.AddScene("BookShelf", BookShelf);
        Engine.AddScene("Desk", Desk);
        Engine.AddScene("Maze", Maze);
        Engine.AddScene("CloseUpDoor", CloseUpDoor);
        Engine.AddScene("Box", Box);
        // Both ghost scenes share one builder and differ only in name and scare-clip length: 2
        // seconds for Ghost1, 1 for NoneGhost.
        Engine.AddScene("Ghost1", () => Ghost("Ghost1", 2f));
        Engine.AddScene("NoneGhost", () => Ghost("NoneGhost", 1f));
    }

    static void Intro()
    {
        Intro intro = Add<Intro>("Intro");
        intro.cam = Add<Camera>("Camera");
        intro.getAudioSource = Sound("GetSound", "Pick up");
        intro.diary = Thing("Diary", 0, 0);
        // Panel with an empty prefix names its objects "Dialogue", "DialogueName", "DialogueText"
        // and "Next".
        intro.dialogueMgr = Panel("");
        // The first set holds two dialogues by "Me", the first of them with two sentences; the
        // diary's own words go in the second set.
        intro.dialogues = new[] { Say("Me", "Where am I?", "A classroom, at night."), Say("Me", "There is a diary on the desk.") };
        intro.dialogues2 = new[] { Say("Diary", "If you read this, you are one of us now.") };
        intro.delay = 3f;
    }

    static void MainScene()
    {
        // Every GameObjectName value gets one inactive item keyed by that value, so each lookup
        // below, such as items[GameObjectName.Candle], finds an entry.
        Dictionary<GameObjectName, GameObj> items = new Dictionary<GameObjectName, GameObj>();
        foreach (GameObjectName objectName in System.Enum.GetValues<GameObjectName>())
        {
            GameObj item = Add<GameObj>(objectName.ToString());
            // The key and the GameObject name are both the enum text, so Program's "use Wax"
            // matches by either.
            item.key = objectName.ToString();
            item.mapName = MapName.ClassRoom_1_3;
            item.objectName = objectName;
            item.gameObject.SetActive(false);
            items[objectName] = item;
        }

        // The player sits at the origin; its name "Player" is what Program's Engine.Find calls
        // look for, and its Player component is what Use finds by type.
        GameObject playerObject = Thing("Player", 0, 0);
        playerObject.tag = "Player";
        playerObject.AddComponent<AudioListener>();
        Player player = playerObject.AddComponent<Player>();
        // Bag.AddItem writes the names of picked-up items into this "ItemGot" text when asked to
        // show them.
        player.bag = new Bag { getItemText = Add<Text>("ItemGot") };
        CameraMove cameraMove = Add<CameraMove>("Main Camera");
        cameraMove.gameObject.AddComponent<Camera>();
        // CameraMove follows this transform every LateUpdate.
        cameraMove.target = playerObject.transform;

        // This one panel is shared by SaveMgr, UIMgr and the wandering ghost.
        DialogueMgr dialogueMgr = Panel("");
        SaveMgr saveMgr = Add<SaveMgr>("SaveMgr");
        saveMgr.dialogueMgr = dialogueMgr;
        saveMgr.dialogue = Say("Me", "Saved.");
        UIMgr uiMgr = Add<UIMgr>("UIMgr");
        uiMgr.dialogueMgr = dialogueMgr;
        uiMgr.topPanelAnimator = Add<Animator>("TopPanel");
        MixObjectMgr mixObjectMgr = Add<MixObjectMgr>("MixObjectMgr");
        // The only recipe: Wax and Hair give Candle.
        mixObjectMgr.mixItemList = new List<Mix> { new Mix { resultItem = items[GameObjectName.Candle], mixItems = new[] { items[GameObjectName.Wax], items[GameObjectName.Hair] } } };
        PayMgr payMgr = Add<PayMgr>("PayMgr");
        Add<MopubCommunicator>("MopubCommunicator");
        // Two ghost scenes are registered, Ghost1 and NoneGhost.
        Add<GhostSceneNameGenerator>("GhostSceneNameGenerator").ghostSceneNum = 2;
        CloseUpSceneMgr closeUps = Add<CloseUpSceneMgr>("CloseUpSceneMgr");
        // These references come from the shared items dictionary, so CloseUpSceneMgr holds the
        // same GameObj instances as the mix recipe and the world objects.
        closeUps.stick = items[GameObjectName.Stick];
        closeUps.chalk = items[GameObjectName.Chalk];
        closeUps.dial = items[GameObjectName.Dial];
        closeUps.deskDrawerHair = items[GameObjectName.Hair];
        closeUps.deskDrawerLeftButton = items[GameObjectName.LeftButton];
        closeUps.firendshipRightButton = items[GameObjectName.RightButton];
        // Eight buttons, "Slot1" to "Slot8"; Program's Use clicks slot i for the bag's i-th item,
        // so only the first eight items can be used.
        Add<CloseupInventory>("CloseupInventory").slots = Enumerable.Range(1, 8).Select(i => Add<Button>("Slot" + i)).ToArray();

        // World objects stand in a row on y = 0 at x 2, 4, and so on up to 14; each sentence set
        // becomes one Dialogue in order, and the first set is also the default dialogue.
        GettableObj desk = World<GettableObj>("TeacherDesk", 2, new[] { "A name card lies in the drawer." }, new[] { "The drawer is empty now." });
        desk.gettableGameObj = items[GameObjectName.NameCard];
        // The desk swaps to the "Open drawer" sprite, while the bin below is set to disappear
        // instead.
        desk.changeImage = true;
        desk.spriteRenderer = desk.gameObject.AddComponent<SpriteRenderer>();
        desk.image = new Sprite("Open drawer");
        GettableObj bin = World<GettableObj>("Bin", 4, new[] { "A stub of wax." });
        bin.gettableGameObj = items[GameObjectName.Wax];
        bin.disappear = true;
        GettableObj vase = World<GettableObj>("Vase", 6, new[] { "A part of a box was in the vase." }, new[] { "The vase is empty." });
        vase.gettableGameObj = items[GameObjectName.BoxPart];
        World<InteractabeObj>("Window", 8, new[] { "It is dark outside." });
        // The three sets are kept in this order: standing open, being pried open, stuck.
        LockableObj cupboard = World<LockableObj>("Cupboard", 10, new[] { "The cupboard stands open." }, new[] { "The stick pries the cupboard open." }, new[] { "The cupboard is stuck. Something long could pry it open." });
        // The stick item, the same one CloseUpSceneMgr.stick holds, is the only required key.
        cupboard.requiredKeys = new List<GameObj> { items[GameObjectName.Stick] };
        cupboard.LockClip = new AudioClip("Locked");
        cupboard.LockOpenClip = new AudioClip("Unlocked");
        Locker locker = World<Locker>("Locker", 12);
        // The locker starts unlocked and holds the UpButton item.
        locker.isLock = false;
        locker.gettable = true;
        locker.gettableItem = items[GameObjectName.UpButton];
        locker.lockerAudioSource = Sound("LockerDoor", "Locker opens");
        locker.gameObject.AddComponent<Animator>();
        Door door = World<Door>("ClassDoor", 14, new[] { "The door is open." }, new[] { "The door opens." }, new[] { "The door is locked. Its lock needs a dial." });
        door.requiredKeys = new List<GameObj> { items[GameObjectName.Dial] };
        door.LockClip = new AudioClip("Locked");
        door.LockOpenClip = new AudioClip("Unlocked");
        door.useImage = true;
        door.doorSpriteRenderer = door.gameObject.AddComponent<SpriteRenderer>();
        door.openDoorImage = new Sprite("Open door");
        door.closeDoorImage = new Sprite("Closed door");
        // The hall points have no colliders; the two limit points span x 25 to 40 and y -5 to 5,
        // the box CameraMove clamps to when it is given them.
        door.mapInfo = new MapInfo { playerPoint = Thing("HallPoint", 30, 0, false).transform, limitPoints = new[] { Thing("HallMin", 25, -5, false).transform, Thing("HallMax", 40, 5, false).transform } };
        // CloseUpSceneMgr.doorCloseUp points at this same door, whose key is the Dial item.
        closeUps.doorCloseUp = door;

        // One "Light" animator is shared by both zones; only Outside sets isOut, and Inside keeps
        // the default.
        Animator light = Add<Animator>("Light");
        IsOut outside = Thing("Outside", 16, 0).AddComponent<IsOut>();
        outside.lightAnimator = light;
        outside.isOut = true;
        Thing("Inside", 18, 0).AddComponent<IsOut>().lightAnimator = light;
        // Both zones drive one background source; only the quiet zone sets isMute.
        AudioSource background = Sound("Background", "Night wind");
        Mute quiet = Thing("QuietZone", 20, 0).AddComponent<Mute>();
        quiet.backgroundAudioSource = background;
        quiet.isMute = true;
        Thing("LoudZone", 22, 0).AddComponent<Mute>().backgroundAudioSource = background;
        Thing("Classmate", 24, 0).AddComponent<DontMoveState>();
        // The standing ghost and the wanderer both name "Ghost1" as their scene.
        Thing("Ghost", 26, 0).AddComponent<CollisionSceneChange>().sceneName = "Ghost1";
        GameObject wanderer = Thing("WanderingGhost", 28, 0);
        // Unlike the other Things, the wanderer's collider is a trigger.
        wanderer.AddComponent<BoxCollider2D>().isTrigger = true;
        MoveGhost moveGhost = wanderer.AddComponent<MoveGhost>();
        moveGhost.sceneName = "Ghost1";
        moveGhost.dialogue = Say("Ghost", "Don't go...");
        moveGhost.dialogueMgr = dialogueMgr;

        SceneMgr sceneMgr = Add<SceneMgr>("SceneMgr");
        sceneMgr.mainCamera = cameraMove.gameObject;
        // Each button passes the full scene name, such as "CloseUpDoor", to AdditiveSceneOpen,
        // while only its own name is shortened.
        List<GameObject> mainUI = CloseUps.Select(name => Button("Open" + name.Replace("CloseUp", ""), () => sceneMgr.AdditiveSceneOpen(name)).gameObject).ToList();

        Hint hint = Add<Hint>("HintPanel");
        hint.hintAnimator = hint.gameObject.AddComponent<Animator>();
        hint.hintSprites = new[] { new Sprite("Hint 1"), new Sprite("Hint 2"), new Sprite("Hint 3") };
        hint.hintImage = Add<Image>("HintImage");
        hint.showAdPannelAnimator = Add<Animator>("AdPanel");
        hint.pageText = Add<Text>("HintPage");
        Button("Hint", hint.HintButtonClick);
        Button("ShowAd", hint.ShowAdButtonClick);
        Button("Deny", hint.adDenyButtonClick);
        Button("HintLeft", hint.LeftButtonClick);
        Button("HintRight", hint.RightButtonClick);
        // NoAds buys the "NoAds" product through PayMgr and also carries a NoAdsBtn.
        Button("NoAds", () => payMgr.Buy("NoAds")).gameObject.AddComponent<NoAdsBtn>();

        mainUI.Add(Button("Save", saveMgr.SaveButtonClick).gameObject);
        mainUI.Add(Button("Mix", uiMgr.MixButtonClick).gameObject);
        MultiLanguageSupporter languages = Add<MultiLanguageSupporter>("Languages");
        languages.testInputField = Add<InputField>("LanguageTest");
        // Ending an edit of this field calls TestFunction, so Program's "type LanguageTest …"
        // reaches it.
        languages.testInputField.onEndEdit.AddListener(text => languages.TestFunction());
        mainUI.Add(languages.testInputField.gameObject);
        // One ChangeCountryButton per language, each named by its enum text, "KOR" and "ENG".
        foreach (Country country in new[] { Country.KOR, Country.ENG })
        {
            ChangeCountryButton countryButton = Add<ChangeCountryButton>(country.ToString());
            countryButton.country = country;
            mainUI.Add(countryButton.gameObject);
        }
        LevelLoader levelLoader = Add<LevelLoader>("LevelLoader");
        // NewGame first calls saveMgr.Init, then LevelLoader.LoadLevel(0); build index 0 is Intro.
        mainUI.Add(Button("NewGame", () =>
        {
            saveMgr.Init();
            levelLoader.LoadLevel(0);
        }).gameObject);
        // Assigned last, so the array holds the open buttons and every control added after them.
        sceneMgr.mainUI = mainUI.ToArray();
    }

    static void Chalk()
    {
        Chalk chalk = Add<Chalk>("ChalkLocker");
        // CloseUp writes the dialogue panel straight into the out field and returns the camera;
        // its back button closes "Chalk".
        chalk.cam = CloseUp("Chalk", out chalk.dialogueMgr);
        chalk.dialogue = Say("Me", "The locker is locked. It has a slot for a name card.");
        chalk.recorderAnimator = Add<Animator>("Recorder");
        // Close-up props sit far from the classroom row: the chalk near (100, 100), the board near
        // x 200, the shelf 300, the desk 400, the maze 500 and the door 600.
        chalk.chalk = Thing("Chalk", 100, 100);
    }

    static void Board()
    {
        Board board = Add<Board>("Board");
        board.cam = CloseUp("Board", out board.dialogueMgr);
        board.dialogue = Say("Me", "The board asks: what are we, you and I? Something to write with would help.");
        board.stick = Thing("StickCollider", 200, 98);
        // Thing added a BoxCollider2D, so GetComponent finds it here.
        board.stickCollider = board.stick.GetComponent<BoxCollider2D>();
        board.stickAnimator = board.stick.AddComponent<Animator>();
        Thing("BoardCollider", 200, 102);
        board.inputField = Add<InputField>("BoardInput");
        // The hint text and the quiz answer are both "FRIEND"; the quiz allows three lives.
        board.hintString = "FRIEND";
        HitBackground hit = Add<HitBackground>("HitBackground");
        hit.gameObject.AddComponent<Animator>();
        hit.gameObject.AddComponent<AudioSource>().clip = new AudioClip("Hit");
        board.stringQuiz = Add<StringQuiz>("BoardQuiz");
        board.stringQuiz.inputField = board.inputField;
        board.stringQuiz.answer = "FRIEND";
        board.stringQuiz.hitBackground = hit;
        board.stringQuiz.life = 3;
    }

    static void BookShelf()
    {
        BookShelf shelf = Add<BookShelf>("Shelf");
        shelf.cam = CloseUp("BookShelf", out shelf.dialogueMgr);
        shelf.dialogue = Say("Me", "Too dark to read.");
        // The album sprite's name carries "1 3 2", the same order as the desk lock's answer.
        shelf.album = new Sprite("Album: 1 3 2");
        shelf.albumImage = Add<Image>("Album");
        shelf.bookShelfAnimator = Add<Animator>("BookShelf");
        shelf.darkImageAnimator = Add<Animator>("Dark");
        // The candle has no collider and starts inactive.
        shelf.candle = Thing("Candle", 304, 100, false);
        shelf.candle.SetActive(false);
        Thing("Doll", 300, 100);
        Thing("Book", 302, 100);
    }

    static void Desk()
    {
        // The Desk close-up's dialogue panel is built but not kept; its back button closes "Desk".
        Camera cam = CloseUp("Desk", out _);
        BtnDialLock dialLock = Add<BtnDialLock>("DeskLock");
        dialLock.available = true;
        dialLock.btnClickAudioSource = dialLock.gameObject.AddComponent<AudioSource>();
        dialLock.btnClickAudioSource.clip = new AudioClip("Click");
        dialLock.answer = new[] { 1, 3, 2 };
        // Three entries start at 0, one for each BtnNum index 0 to 2, and each BtnNum has max 9.
        dialLock.inputBtnNum = new int[3];
        dialLock.numText = Enumerable.Range(1, 3).Select(i => Add<Text>("Digit" + i)).ToArray();
        for (int i = 0; i < 3; i++)
        {
            BtnNum btnNum = Add<BtnNum>("Num" + (i + 1));
            btnNum.btnDialLock = dialLock;
            btnNum.btnNum = i;
            btnNum.max = 9;
        }
        DeskDrawer drawer = Add<DeskDrawer>("Drawer");
        drawer.drawerAnimator = drawer.gameObject.AddComponent<Animator>();
        drawer.cam = cam;
        drawer.hair = Thing("Hair", 400, 100);
        drawer.item = Thing("Item", 402, 100);
        // The drawer and the photo drawer share this one dial lock.
        drawer.btnDialLock = dialLock;
        FriendshipPhoto photo = Add<FriendshipPhoto>("PhotoDrawer");
        photo.drawerAnimator = photo.gameObject.AddComponent<Animator>();
        photo.cam = cam;
        photo.button = Thing("Item", 404, 100);
        photo.btnDialLock = dialLock;
    }

    static void Maze()
    {
        Maze maze = Add<Maze>("Maze");
        maze.cam = CloseUp("Maze", out maze.dialogueMgr);
        maze.dialogue = Say("Me", "Three buttons of the maze are missing.");
        maze.drawerAudioSource = Sound("MazeDrawerSound", "Drawer");
        maze.drawerAnimator = Add<Animator>("MazeDrawer");
        maze.hitAnimator = Add<Animator>("MazeHit");
        maze.childAudioSource = Sound("Child", "Child's voice");
        maze.opportunity = 3;
        maze.mazeOfMemory = Add<MazeOfMemory>("MazeOfMemory");
        // Three rows of three characters; the walker starts at (500, 110) with a cell size of 1.
        maze.mazeOfMemory.grid = new[] { "S.#", "#..", "##G" };
        maze.mazeOfMemory.walker = Thing("Walker", 500, 110, false).transform;
        maze.mazeOfMemory.cellSize = 1f;
        // Up, Left and Right are marked missing in grey and Down in white, and every maze button
        // starts non-interactable; the three missing ones match the maze flags in CloseUpSceneMgr.
        maze.upButton = MazeButton("MazeUp", maze.mazeOfMemory.MoveUp, true);
        maze.downButton = MazeButton("MazeDown", maze.mazeOfMemory.MoveDown, false);
        maze.leftButton = MazeButton("MazeLeft", maze.mazeOfMemory.MoveLeft, true);
        maze.rightButton = MazeButton("MazeRight", maze.mazeOfMemory.MoveRight, true);
        maze.dial = Thing("Dial", 500, 100);
        // The dial's collider starts disabled.
        maze.dial.GetComponent<BoxCollider2D>().enabled = false;
    }

    static Button MazeButton(string name, UnityAction move, bool missing)
    {
        Button button = Button(name, move);
        button.interactable = false;
        button.gameObject.AddComponent<Image>().color = missing ? new Color(0.3f, 0.3f, 0.3f) : Color.white;
        return button;
    }

    static void CloseUpDoor()
    {
        CloseUpDoor door = Add<CloseUpDoor>("DoorCloseUp");
        CloseUpDialMgr dialMgr = Add<CloseUpDialMgr>("DialPanel");
        dialMgr.dialAudioSource = dialMgr.gameObject.AddComponent<AudioSource>();
        dialMgr.dialAudioSource.clip = new AudioClip("Dial click");
        // Each dial starts at rot 90, and its entry in inputNum starts at 0.
        dialMgr.answer = new[] { 90, 180 };
        dialMgr.inputNum = new int[2];
        for (int i = 0; i < 2; i++)
        {
            CloseUpDial dial = Add<CloseUpDial>("Dial" + (i + 1));
            dial.closeUpDialMgr = dialMgr;
            dial.arrow = Thing("Arrow" + (i + 1), 0, 0, false);
            dial.dialNum = i;
            dial.rot = 90;
        }
        door.closeUpDialMgr = dialMgr;
        // A null scene adds no automatic back button; the "Back" button below calls door.BackScene
        // instead.
        door.cam = CloseUp(null, out door.dialogueMgr);
        Button("Back", door.BackScene);
        door.dialogue = Say("Me", "The lock has no dial.");
        door.openDialogue = Say("Me", "The door is open.");
        door.dialAnimator = dialMgr.gameObject.AddComponent<Animator>();
        door.doorAnimator = Thing("DoorImage", 600, 102).AddComponent<Animator>();
        door.inputDialImage = Add<Image>("DialSlot");
        // The dial slot shows grey until inputDialColor, white, is applied.
        door.inputDialImage.color = new Color(0.3f, 0.3f, 0.3f);
        door.inputDialColor = Color.white;
        door.dial = Thing("Dial", 600, 98);
        door.currentScene = "CloseUpDoor";
    }

    static void Box()
    {
        // The Box close-up keeps neither its camera nor its dialogue panel; its back button closes
        // "Box".
        CloseUp("Box", out _);
        BoxMgr boxMgr = Add<BoxMgr>("BoxMgr");
        boxMgr.answer = new[] { 2, 3, 1 };
        // inputNum starts as zeros, which the answer {2, 3, 1} never contains, so BoxMgr cannot
        // open until every wheel has reported a number.
        boxMgr.inputNum = new int[3];
        boxMgr.boxAnimator = Add<Animator>("Box");
        boxMgr.boxPartImage = Add<Image>("BoxSlot");
        boxMgr.boxPartImage.color = new Color(0.3f, 0.3f, 0.3f);
        boxMgr.boxPartColor = Color.white;
        for (int i = 0; i < 3; i++)
        {
            BoxButton wheel = Add<BoxButton>("Wheel" + (i + 1));
            wheel.boxButtonClickAudioSource = wheel.gameObject.AddComponent<AudioSource>();
            wheel.boxButtonClickAudioSource.clip = new AudioClip("Wheel click");
            wheel.numText = Add<Text>("WheelText" + (i + 1));
            // Set writes private fields by name; a name BoxButton lacks makes GetField return
            // null, and the SetValue call then throws.
            Set(wheel, "numArr", new[] { 1, 2, 3 });
            Set(wheel, "boxNum", i);
            Set(wheel, "boxMgr", boxMgr);
        }
    }

    static void Ghost(string scene, float length)
    {
        // The scare clip is named after the scene, such as "Ghost1 scare", which is 2 seconds
        // long.
        Add<GhostScene>(scene).animationClip = new AnimationClip(scene + " scare", length);
    }

    /// <summary>A close-up's camera, dialogue panel and back button (when the scene is named).</summary>
    static Camera CloseUp(string scene, out DialogueMgr dialogueMgr)
    {
        dialogueMgr = Panel("CloseUp");
        if (scene != null)
            Button("Back", () => Singleton<SceneMgr>.Instance.AdditiveSceneClose(scene));
        return Add<Camera>("CloseUpCamera");
    }

    static DialogueMgr Panel(string prefix)
    {
        // With the prefix "CloseUp" the objects are "CloseUpDialogue", "CloseUpDialogueName",
        // "CloseUpDialogueText" and "CloseUpNext".
        DialogueMgr dialogueMgr = Add<DialogueMgr>(prefix + "Dialogue");
        dialogueMgr.animator = dialogueMgr.gameObject.AddComponent<Animator>();
        dialogueMgr.nameText = Add<Text>(prefix + "DialogueName");
        dialogueMgr.dialogueText = Add<Text>(prefix + "DialogueText");
        Button(prefix + "Next", dialogueMgr.DisplayNextSentence);
        return dialogueMgr;
    }

    /// <summary>A world object of the classroom with its collider, key, sound and sentence sets.</summary>
    static T World<T>(string name, float x, params string[][] sentenceSets) where T : GameObj
    {
        // Thing places it at (x, 0) with a box collider.
        T gameObj = Thing(name, x, 0).AddComponent<T>();
        gameObj.key = name;
        gameObj.mapName = MapName.ClassRoom_1_3;
        gameObj.audioSource = gameObj.gameObject.AddComponent<AudioSource>();
        gameObj.DefaultClip = new AudioClip(name + " sound");
        gameObj.soundalbe = true;
        gameObj.dialogueSentences = sentenceSets.Select(sentences => Say(name, sentences)).ToArray();
        // The default dialogue is the first set, or no sentences when no set is given, as for the
        // Locker.
        gameObj.dialogue = Say(name, sentenceSets.Length > 0 ? sentenceSets[0] : new string[0]);
        return gameObj;
    }

    static GameObject Thing(string name, float x, float y, bool collider = true)
    {
        GameObject thing = new GameObject(name);
        Engine.Place(thing.transform, new Vector3(x, y, 0));
        if (collider)
            thing.AddComponent<BoxCollider2D>();
        return thing;
    }

    /// <summary>
    /// Every call makes a new GameObject, so names can repeat, such as "Back" in several close-ups
    /// or "Dialogue" in both Intro and Main.
    /// </summary>
    static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    static Button Button(string name, UnityAction click)
    {
        Button button = Add<Button>(name);
        button.onClick.AddListener(click);
        return button;
    }

    static AudioSource Sound(string name, string clip)
    {
        AudioSource source = Add<AudioSource>(name);
        source.clip = new AudioClip(clip);
        return source;
    }

    /// <summary>
    /// Say("Me", "a", "b") gives one Dialogue by "Me" with two sentences.
    /// </summary>
    static Dialogue Say(string name, params string[] sentences) => new Dialogue { name = name, sentences = sentences };

    /// <summary>A private [SerializeField] field, as the inspector sets it.</summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
