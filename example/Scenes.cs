/*
 * The game's scenes, built in code in build order (Menu, LoadLevel, Level, Colony, Benchmark):
 * the objects that the scripts look up by tag and name, with every public field that they read
 * wired as the editor would. Art and sound are blank placeholders.
 */
using System.Linq;
using TMPro;
using TMPro.Examples;
using TouchControlsKit;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.AddScene("Menu", Menu);
        Engine.AddScene("LoadLevel", LoadLevel);
        Engine.AddScene("Level", Level);
        Engine.AddScene("Colony", Colony);
        Engine.AddScene("Benchmark", Benchmark);
    }

    /// <summary>
    /// Sets the tag, parent and local position before SetActive, so an object made inactive still
    /// gets all three, and callers add components to it while it is off. With no parent, the local
    /// position is also the world position; the default tag is Unity's built-in Untagged.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.SetParent(parent?.transform);
        o.transform.localPosition = new Vector3(x, y, z);
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Size is the box's full extent around the object's centre, since center stays at zero.
    /// Host.Look stands the camera 1.5 plus half the z size in front of a solid box, but only 1.5
    /// in front of a trigger. A 0.2-deep item therefore puts the camera 1.6 away.
    /// </summary>
    static BoxCollider Box(GameObject o, float x, float y, float z, bool trigger = false)
    {
        var box = o.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// The text object sits at the world origin, or at its parent's origin. Host.Step lists a Text
    /// it has not shown before only if the value is not empty, so a text left empty stays out of
    /// the report.
    /// </summary>
    static Text Txt(string name, string text = "", GameObject parent = null, bool active = true)
    {
        var t = Obj(name, parent: parent, active: active).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// Returns the Animator so a caller can store it in a script field, as Door does. With enabled
    /// false it is added switched off.
    /// </summary>
    static Animator Anim(GameObject o, bool enabled = true)
    {
        var a = o.AddComponent<Animator>();
        a.enabled = enabled;
        return a;
    }

    /// <summary>
    /// Kinematic, so in Unity gravity and forces leave the object in place and only scripts or its
    /// parent move it. The Colony ball is the one rigidbody added without this helper.
    /// </summary>
    static Rigidbody Body(GameObject o)
    {
        var body = o.AddComponent<Rigidbody>();
        body.isKinematic = true;
        return body;
    }

    /// <summary>
    /// The gold text, button and shop panel are children of PowerManager, so they follow its
    /// position and active state. Of them, only the shop panel starts inactive.
    /// </summary>
    static void Menu()
    {
        var manager = Obj("PowerManager", tag: "PowerManager");
        var power = manager.AddComponent<PowerManager>();
        power.GoldTxt = Txt("GoldTxt", parent: manager);
        power.SeeButton = Obj("SeeButton", parent: manager).AddComponent<Button>();
        power.ShopPanel = Obj("ShopPanel", parent: manager, active: false);

        var menu = Obj("Menu").AddComponent<StartSceneM>();
        menu.Vstup = Obj("Vstup");
        menu.PowerMod = Obj("PowerMod").AddComponent<Dropdown>();
        menu.Opisanie = Txt("Opisanie");
        menu.PowerPanel = Obj("PowerPanel");

        Obj("ADSmanager").AddComponent<ADSmanager>().infoTXT = Txt("infoTXT");
    }

    static void LoadLevel()
    {
        var load = Obj("LoadLevel").AddComponent<SceneAsyncLoad>();
        // Build index 2 is Level in the order listed at the top of this file.
        load.sceneIndex = 2;
        load.SliderProgress = Obj("Slider").AddComponent<Slider>();
    }

    /// <summary>The player: its camera's child 2 is RotItem, and Dropping takes child 3.</summary>
    static GameObject Player(float x, float y, float z)
    {
        // The root stands at y 1 with the camera 0.56 above it. Host.Look moves this root, not the
        // camera, so the camera and its children keep their offsets.
        var player = Obj("Player", x, y, z, tag: "Player");
        player.AddComponent<CharacterController>();
        player.AddComponent<Player>();
        var camera = Obj("Camera", 0, 0.56f, 0, player, "MainCamera");
        camera.AddComponent<Camera>();
        // Camera children in creation order are Hands 0, RaySetting 1, RotItem 2, Hand_1 3 and
        // Hand_2 4. Inserting a child above RotItem shifts the GetChild(2) used for it in Level.
        Obj("Hands", parent: camera);
        Obj("RaySetting", 0, 0, 2.8f, camera, "RaySetting");
        Obj("RotItem", 0, 0, 3, camera);
        // Both hands get a kinematic body and no collider.
        Body(Obj("Hand_1", parent: camera));
        Body(Obj("Hand_2", parent: camera));
        return player;
    }

    /// <summary>
    /// Every item stands at y 1, z 5, with x from the caller, so Host.Look leaves the camera at (x,
    /// 1, 3.4).
    /// </summary>
    static GameObject Item(string name, float x, string story)
    {
        var item = Obj(name, x, 1, 5, tag: "Get");
        Box(item, 0.2f, 0.2f, 0.2f);
        Body(item);
        item.AddComponent<RotateAr>();
        item.AddComponent<ItemStory>().itemStoryStr = story;
        return item;
    }

    /// <summary>
    /// Usable objects stand on a second row at z 15 with a solid 1 by 2 by 0.2 box, so Host.Look
    /// leaves the camera at z 13.4. Callers pass another tag where needed, such as Code, or
    /// Untagged for the doors tied to the main door.
    /// </summary>
    static GameObject Use(string name, float x, string tag = "Use")
    {
        var o = Obj(name, x, 1, 15, tag: tag);
        Box(o, 1, 2, 0.2f);
        return o;
    }

    /// <summary>
    /// Door_Unblock's Anim is the enabled Animator on the same object, which also carries the
    /// AudioSource.
    /// </summary>
    static Door_Unblock Door(string name, float x, string tag = "Use")
    {
        var door = Use(name, x, tag: tag);
        door.AddComponent<AudioSource>();
        var unblock = door.AddComponent<Door_Unblock>();
        unblock.Anim = Anim(door);
        return unblock;
    }

    /// <summary>
    /// A lock is a block parented to the main door, so its position is local. At x -0.5 it sits at
    /// world (-11.5, 1, 14.6) while the main door at (-11, 1, 15) is unrotated, and Host.Look
    /// leaves the camera at z 13. OpenMain is passed through as given: 1 and 2 in the two calls.
    /// </summary>
    static Door Lock(string key, float x, GameObject mainDoor, GameObject openDoor, int openMain)
    {
        var block = Obj("Block", x, 0, -0.4f, mainDoor, "Use");
        Box(block, 0.3f, 0.3f, 0.2f);
        Body(block);
        block.AddComponent<AudioSource>().enabled = false;
        var door = block.AddComponent<Door>();
        door.Key = key;
        door.MainDoor = mainDoor;
        door.OpenDoor = openDoor;
        door.OpenMain = openMain;
        return door;
    }

    static void Level()
    {
        // Two players are made: the live one and a second that Engine.Prefab takes for
        // GrannyToPlayer.PlayerPrefab. Both are named Player, tagged Player, and have a camera
        // tagged MainCamera.
        var player = Player(0, 1, 0);
        var prefab = Engine.Prefab(Player(0, 1, 0));

        // Интерфейс
        var joystick = Obj("Joystick");
        var touchpad = Obj("Touchpad");
        var down = Obj("DownButton");
        // The RectTransform cast for GetItem.DownButton below relies on this component being the
        // object's transform. This matches Unity, where adding a RectTransform replaces the plain
        // Transform.
        down.AddComponent<RectTransform>();
        var controls = new[] { joystick, touchpad, down, Obj("PauseButton") };
        var seePanel = Obj("SeeTools");
        var codePanel = Obj("CodePanel", active: false);

        // All four level managers share the GameManager object and its tag.
        var manager = Obj("GameManager", tag: "GameManager");
        var get = manager.AddComponent<GetItem>();
        var see = manager.AddComponent<SeeCamera>();
        var craft = manager.AddComponent<CraftManager>();
        var code = manager.AddComponent<CodeBlock>();

        get.Controls = controls;
        get.GuideCamera = Obj("GuideCamera", 8.6496f, -38.2f, 15.2f);
        get.GuideCamera.AddComponent<Camera>();
        get.SeeLight = Obj("SeeLight", 8.6496f, -37, 16);
        get.ActionButton = Obj("ActionButton", active: false);
        get.DropButton = Obj("DropButton", active: false);
        get.UsingButton = Obj("UsingButton", active: false);
        get.OutButton = Obj("OutButton", active: false);
        get.SeeTools = new[] { seePanel };
        get.INFO = Txt("INFO", active: false);
        get.RadioTXT = Obj("RadioTXT", active: false);
        get.PauseUI = Obj("PauseUI", active: false);
        get.DownButton = (RectTransform)down.transform;
        get.Player = player;
        get.PlayerContr = player.GetComponent<CharacterController>();
        // The player's only child is Camera, so GetChild(0).GetChild(2) is RotItem.
        get.RotItem = player.transform.GetChild(0).GetChild(2);
        get.seeCam = see;
        get.CM = craft;
        get.Skrip = new AudioClip("Skrip");
        get.Jashik = new AudioClip("Jashik");
        get.GreenButton = new Material("GreenButton");

        see.Story = Txt("Story", parent: seePanel);
        see.DeformPosition = 0.1f;
        see.gi = get;

        code.CodePanel = codePanel;
        code.Number_1 = Txt("Number_1", "-", codePanel);
        code.Number_2 = Txt("Number_2", "-", codePanel);
        code.Number_3 = Txt("Number_3", "-", codePanel);
        code.Number_4 = Txt("Number_4", "-", codePanel);

        // Бабка
        var granny = Obj("Granny", 0, 1, 60);
        var agent = granny.AddComponent<NavMeshAgent>();
        Anim(granny);
        granny.AddComponent<AudioSource>();
        Box(granny, 1, 2, 1);
        Box(granny, 1, 2, 1);
        var ai = granny.AddComponent<GrannyAI>();
        var toPlayer = granny.AddComponent<GrannyToPlayer>();
        var scr = granny.AddComponent<GrannyScrManager>();
        var seePoint = Obj("SeePoint", 0, 0.5f, 0.5f, granny);
        var radar = Obj("Radar", parent: granny);
        // A 12 by 4 by 12 trigger centred on Granny. It reaches 6 units from her in x and z and
        // moves with her as her child.
        Box(radar, 12, 4, 12, true);
        var playerRadar = radar.AddComponent<PlayerRadar>();
        // Starts inactive at (40, 1, -15), away from the rows; End receives it below.
        var finishGranny = Obj("FinishGranny", 40, 1, -15, active: false);

        var events = Obj("EventsManager").AddComponent<EventsManager>();
        events.PlayerSpeed = get;
        events.GrannySpeed = agent;
        events.DayImg = Obj("DayImg", active: false).AddComponent<Image>();
        events.StartCamera = Obj("StartCamera", 0, 5, -5, active: false);
        events.StartCamera.AddComponent<Camera>();
        // Range(1, 5) yields 1 to 5, so indices 0 to 4 hold Day_1 to Day_5.
        events.Days = Enumerable.Range(1, 5).Select(d => new Sprite("Day_" + d)).ToArray();
        events.Deads = Obj("Deads", active: false);
        // Host.Step reports an image as its sprite name in brackets. Once Deads is active and
        // enabled, the report reads "Deads: [GameOver]".
        events.Deads.AddComponent<Image>().sprite = new Sprite("GameOver");
        events.InvParticle = Obj("InvParticle", active: false);
        events.CountInv = Txt("CountInv");
        events.InvButton = Obj("InvButton").AddComponent<Button>();
        // The touch pad component sits on the same Touchpad object that StartManager gets as
        // TouchPad_1.
        events.TouchpadScr = touchpad.AddComponent<TCKTouchpad>();
        events.Sensa = Obj("Sensa").AddComponent<Slider>();

        var start = Obj("StartManager").AddComponent<StartManager>();
        start.FalseForStart = new[] { Obj("Hint") };
        start.StartCam = events.StartCamera;
        start.DayText = Obj("DayText", active: false);
        start.Player = player;
        start.Manager = get;
        start.TouchPad_1 = touchpad;
        start.Joystick_1 = joystick;

        // Nine points are built, with x = 3i - 12 and z of 50, 60 or 70 by i % 3. That gives
        // Point_0 at (-12, 1, 50), Point_4 at (0, 1, 60) and Point_8 at (12, 1, 70). Point_4
        // coincides with Granny's start and with GrannyPoint below.
        ai.Points = Enumerable.Range(0, 9).Select(i => Obj("Point_" + i, i * 3 - 12, 1, 50 + i % 3 * 10).transform).ToArray();
        ai.StartRoomPoint = Obj("StartRoomPoint", -10, 1, 75);
        ai.GaragePoint = Obj("GaragePoint", 0, 1, 75);
        ai.VannaPoint = Obj("VannaPoint", 10, 1, 75);
        ai.SeePoint = seePoint;
        ai.Ev = events;
        toPlayer.enabled = false;
        toPlayer.Agent = agent;
        toPlayer.Manager = get;
        toPlayer.DeadDisplay = Obj("DeadDisplay", active: false);
        toPlayer.DeadDisplay.AddComponent<Image>().sprite = new Sprite("Dead");
        toPlayer.SeePoint = seePoint;
        toPlayer.Ev = events;
        toPlayer.PlayerPrefab = prefab;
        // PlayerPoint matches the live player's start, and GrannyPoint matches Granny's.
        toPlayer.PlayerPoint = Obj("PlayerPoint", 0, 1, 0);
        toPlayer.GrannyPoint = Obj("GrannyPoint", 0, 1, 60);
        scr.Agent = agent;
        scr.AI = ai;
        scr.AIPlayer = toPlayer;
        scr.Manager = get;
        playerRadar.AI = ai;
        playerRadar.ToPlayer = toPlayer;
        playerRadar.PlayerObj = player;
        get.grannyAI = ai;

        // Предметы
        Item("Kaseta", -12, "An old cassette. Maybe the radio plays it.");
        Item("Шило", -10, "An awl. It can pick a simple lock.");
        Item("Knife", -8, "A kitchen knife, sharp enough to cut a rope.");
        Item("Screwdriver", -6, "A screwdriver for screws and boards.");
        Item("Lopata", -4, "A shovel. Something is buried in the yard.");
        Item("Key", -2, "A small key for the second lock.");
        var spawn = Obj("RandomSpawnManager").AddComponent<RandomSpawnManager>();
        // Each spawn list holds two items of one name, 2 apart in x. Host.Find reaches the second
        // with a number, as in "look RedKey 2".
        spawn.RedKey = new[] { Item("RedKey", 0, "A red key."), Item("RedKey", 2, "A red key.") };
        spawn.FlureGreen = new[] { Item("Green flask", 4, "Green poison."), Item("Green flask", 6, "Green poison.") };
        spawn.FlureBlue = new[] { Item("Blue flask", 8, "Blue poison."), Item("Blue flask", 10, "Blue poison.") };
        spawn.Dart = new[] { Item("Dart", 12, "A dart without poison."), Item("Dart", 14, "A dart without poison.") };

        // Что можно использовать
        Door("Door", -20);
        Door("Door_Iron", -17);
        Door("Door_Knife", -14);
        // Главная дверь (вторая "Door" по порядку сцены): без тега, пока на ней замки и доска
        var mainDoor = Door("Door", -11, "Untagged").gameObject;
        get.MainDoorScr = mainDoor.AddComponent<MainDoor>();
        // Lock's door arguments are built before its block. So the doors at x 19 and 22 are the
        // third and fourth objects named Door, after the one at -20 and the main door. Likewise,
        // "Block 2" is the Key lock.
        Lock("RedKey", -0.5f, mainDoor, Door("Door", 19, "Untagged").gameObject, 1).IfOpenRoom = true;
        Lock("Key", 0.5f, mainDoor, Door("Door", 22, "Untagged").gameObject, 2);
        // Дверь на пути бабки между точками 0 и 1
        Door("Door", 0).transform.position = new Vector3(-10.5f, 1, 55);
        Body(Use("Derevo", -8));
        var button = Use("Button", -5);
        button.AddComponent<Renderer>();
        get.SphereAct = Obj("SphereAct", -5, 3, 16);
        get.SphereAct.AddComponent<Renderer>();
        get.OpenDoor = Obj("OpenDoor", -5, 1, 18);
        Anim(get.OpenDoor, false);
        Use("Room_1", -2);
        Use("Room_2", 1);
        Use("Radio", 4);
        Use("Resheto", 7);
        get.Resheto_1 = Obj("Resheto_1", 6, 2, 16);
        get.Resheto_2 = Obj("Resheto_2", 8, 2, 16);
        Anim(get.Resheto_1, false);
        Anim(get.Resheto_2, false);
        Anim(Use("Ground", 10), false);

        // Шкаф: его камера (ребенок 0) с видом, который становится главной камерой, пока игрок спрятан
        var shkaf = Use("Shkaf", 13);
        var shkafCam = Obj("ShkafCam", 0, 0.5f, 0, shkaf, "ShkafCam");
        var cam = shkafCam.AddComponent<Camera>();
        Obj("ShkafView", parent: shkafCam, tag: "MainCamera").AddComponent<Camera>();
        var wardrobe = shkaf.AddComponent<Shkaf>();
        // cam is ShkafCam's own Camera, not the MainCamera-tagged ShkafView under it.
        wardrobe.cam = cam;
        wardrobe.Anim = Anim(shkaf, false);

        // Кодовый замок
        var codeObj = Use("Code", 16, tag: "Code");
        var lockCode = codeObj.AddComponent<Code>();
        // CodeDoor stands 3 units behind the Code panel at (16, 1, 15) and gets an enabled
        // Animator.
        lockCode.Door = Obj("CodeDoor", 16, 1, 18);
        Anim(lockCode.Door);
        var papier = Obj("Papier", 16, 2, 18).AddComponent<PapierCode>();
        papier.codeScr = lockCode;
        // The TextMeshPro sits on the Papier object itself, and Host.Step reports its text changes
        // as it does for Text.
        papier.textPro = papier.gameObject.AddComponent<TextMeshPro>();

        // Крафт
        string[] names = { "1", "2", "3" };
        // For i = 0 to 2, this makes a Use-tagged box named 1, 2 or 3 at x 25, 27 or 29, plus a
        // Ray_ marker at the same spot, and keeps the marker. Host.Find treats a lone number as a
        // name, so "look 2" reaches the middle box.
        var markers = names.Select((n, i) =>
        {
            Box(Obj(n, 25 + i * 2, 0.5f, 15, tag: "Use"), 0.4f, 0.3f, 0.4f);
            return Obj("Ray_" + n, 25 + i * 2, 0.5f, 15);
        }).ToArray();
        craft.Ray_1 = markers[0];
        craft.Ray_2 = markers[1];
        craft.Ray_3 = markers[2];
        // DropPoint is 3 units back in z from the middle box at x 27.
        craft.DropPoint = Obj("DropPoint", 27, 1, 12).transform;
        // Built at the origin with a trigger box; Engine.Prefab then takes it as
        // CraftManager.DeadDart.
        var dart = Obj("DeadDart", tag: "Get");
        Box(dart, 0.3f, 0.3f, 0.3f, true);
        Body(dart);
        dart.AddComponent<RotateAr>();
        dart.AddComponent<ItemStory>().itemStoryStr = "A poisoned dart.";
        dart.AddComponent<DeadDart>();
        craft.DeadDart = Engine.Prefab(dart);

        // Финал за главной дверью и картины
        var end = Obj("End", -11, 1, 18.5f);
        // A 4-unit trigger at (-11, 1, 18.5), 3.5 behind the main door and reaching 2 units each
        // way.
        Box(end, 4, 4, 4, true);
        var finish = end.AddComponent<End>();
        finish.FinishDoor = mainDoor;
        finish.Granny = granny;
        finish.FinishGranny = finishGranny;
        finish.EndPapier = Obj("EndPapier", active: false);
        var picture = Obj("Picture", 30, 1, -20);
        Box(picture, 3, 3, 3, true);
        Body(picture);
        picture.AddComponent<AudioSource>();
        picture.AddComponent<ImageDrop>();
    }

    /// <summary>
    /// Slot N is Field_N at local x 3N under the hotbar, so Slot(2) sits at x 6. Its children are
    /// the three inactive icons, tagged "0" to "2" by index, then FullMark as child 3. Both scripts
    /// on the slot get the slot number.
    /// </summary>
    static GameObject Slot(int field, GameObject hotbar)
    {
        var slot = Obj("Field_" + field, field * 3, 0, 0, hotbar);
        string[] icons = { "FlashlightIcon", "KnifeIcon", "LopataIcon" };
        for (int id = 0; id < 3; id++) Box(Obj(icons[id], 0, 0, -1, slot, id.ToString(), false), 0.5f, 0.5f, 0.5f);
        Obj("FullMark", parent: slot, active: false);
        slot.AddComponent<FieldItemID>().fieldNum = field;
        slot.AddComponent<DropItems>().field = field;
        return slot;
    }

    static GameObject Thing(string name, float x, float z, string tag)
    {
        var o = Obj(name, x, 1, z, tag: tag);
        Box(o, 0.5f, 0.5f, 0.5f);
        return o;
    }

    static void Colony()
    {
        // Colony builds its own player, with only a camera under it and none of Level's hands or
        // ray points.
        var player = Obj("Player", 0, 1, 0, tag: "Player");
        player.AddComponent<CharacterController>();
        player.AddComponent<Player>();
        var camera = Obj("Camera", 0, 0.56f, 0, player, "MainCamera");
        camera.AddComponent<Camera>();

        var manager = Obj("GameManager", tag: "GameManager");
        var game = manager.AddComponent<GameManager>();
        var resources = manager.AddComponent<ResourcesManager>();
        manager.AddComponent<FieldsManager>();
        var items = manager.AddComponent<ItemsObject>();
        var fields = manager.AddComponent<Fields>();

        game.ShootPoint = Obj("ShootPoint", parent: camera).transform;
        game.AxeObj = Obj("Axe", 0.3f, -0.2f, 0.4f, camera);
        Anim(game.AxeObj);
        game.GetPanel = Obj("GetPanel", active: false);
        game.TextHP = Txt("TextHP");
        // One Text object serves as ItemName for both scripts.
        game.ItemName = fields.ItemName = Txt("ItemName");
        resources.footTxt = Txt("footTxt");
        resources.KolonistyTxt = Txt("KolonistyTxt");
        resources.DerevoTxt = Txt("DerevoTxt");
        resources.MetallTxt = Txt("MetallTxt");

        // Хотбар далеко под сценой: лучи игрока до него не достают
        var hotbar = Obj("Hotbar", 0, -100, 0);
        fields.AllFields = new[] { Slot(1, hotbar), Slot(2, hotbar), Slot(3, hotbar) };
        // Chained assignment, so Null, Full and AllItems are one shared zero-length array.
        fields.Null = fields.Full = fields.AllItems = new GameObject[0];
        fields.Hotbar = hotbar;
        fields.UseButton = Obj("UseButton", active: false);
        fields.Joystick = Obj("Joystick");
        fields.ExitButton = Obj("ExitButton", active: false);
        // Each prefab is made from a Thing at the origin. The copies placed in the scene follow at
        // x 30, 33 and 36 on z 0.
        items.Flashlight = Engine.Prefab(Thing("Flashlight", 0, 0, "Flashlight"));
        items.Knife = Engine.Prefab(Thing("Knife", 0, 0, "Knife"));
        items.Lopata = Engine.Prefab(Thing("Lopata", 0, 0, "Lopata"));
        Thing("Flashlight", 30, 0, "Flashlight");
        Thing("Knife", 33, 0, "Knife");
        Thing("Lopata", 36, 0, "Lopata");
        Obj("DropPoint", 30, 1, -5, tag: "DropPoint");
        var shkaf = Thing("Shkaf", 40, 0, "Shkaf");
        fields.ShkafCamers = new[] { Obj("ShkafCamera", parent: shkaf, tag: "MainCamera", active: false) };
        fields.ShkafCamers[0].AddComponent<Camera>();

        // Each tree's 1 by 3 by 1 box is centred 1.5 up, so it spans y 0 to 3. The first tree
        // stands 1.5 from the player's start.
        foreach (var (x, z) in new[] { (1.5f, 0f), (20f, 20f), (25f, 20f) })
        {
            var tree = Obj("Tree", x, 1.5f, z, tag: "Tree");
            Box(tree, 1, 3, 1);
            tree.AddComponent<TreeHP>();
        }
        Obj("Krovat", -20, 0.5f, 20, tag: "Krovat");
        Obj("Krovat", -22, 0.5f, 20, tag: "Krovat");
        Box(Obj("MainTower", 0, 2, -10, tag: "MainTower"), 3, 4, 3);

        var lesnik = Obj("Lesnik", 20, 1, 0);
        lesnik.AddComponent<NavMeshAgent>();
        // The trigger box is added switched off.
        Box(lesnik, 4, 2, 4, true).enabled = false;
        lesnik.AddComponent<Lesnik>().Player = player;
        var enemy = Obj("Enemy", -20, 1, -10);
        enemy.AddComponent<NavMeshAgent>();
        enemy.AddComponent<EnemyScr>();
        var wolf = Obj("Wolf", 10, 1, -5);
        wolf.AddComponent<NavMeshAgent>();
        wolf.AddComponent<EnemyAI>().Player = player;
        Obj("Bullet", -30, 0, 0).AddComponent<Bullet>();
        var ball = Obj("Ball", -30, 0, 5);
        // A plain rigidbody, not Body's kinematic one, so in Unity gravity and forces act on the
        // ball.
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<StartForce>();
    }

    static void Benchmark()
    {
        var benchmark = Obj("Benchmark").AddComponent<Benchmark03>();
        benchmark.TheFont = new Font { material = new Material("FontMaterial") };
    }
}
