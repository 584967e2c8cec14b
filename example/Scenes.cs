/*
 * Builds the scenes that Host loads by index: Register maps 1 to the main menu, 2 to the shop, and
 * 3 to 17 to one shared level layout. Each builder creates objects through Make, hangs the
 * interface under the tagged main camera, and fills the scripts' public fields before any frame
 * runs. The next Host.Frame then calls Awake and Start, which find everything in place. Objects
 * meant to start hidden are built first and then deactivated, and they stay findable by name.
 */
using UnityEngine;

/// <summary>
/// The scenes as the engine would load them: only what the scripts look up, with the names, tags
/// and references that they compare, and blank placeholders for art and sound.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.scenes[1] = MainMenu;
        Host.scenes[2] = Shop;
        for (int level = 3; level <= 17; level++)
            Host.scenes[level] = Level;
    }

    /// <summary>
    /// The parent is set before localPosition, so the coordinates are relative to it: "play" at (0,
    /// 3, 1) under the unrotated menu camera at (0, 0, -10) ends up at (0, 3, -9).
    /// </summary>
    static GameObject Make(string name, float x, float y, float z, GameObject parent = null, string tag = "Untagged")
    {
        var o = new GameObject(name);
        o.tag = tag;
        if (parent)
            o.transform.parent = parent.transform;
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    /// <summary>A clickable object one unit in front of its parent.</summary>
    static GameObject Button(string name, float x, float y, GameObject parent, string tag = "Untagged")
    {
        // The z of 1 matters: the click ray starts in the camera's plane, and a ray that starts
        // inside a box misses it, so a button at z 0 would hold the ray's origin inside its own
        // box.
        var o = Make(name, x, y, 1, parent, tag);
        o.AddComponent<Collider>();
        return o;
    }

    static TextMesh Text(string name, float x, float y, GameObject parent)
    {
        return Make(name, x, y, 1, parent).AddComponent<TextMesh>();
    }

    /// <summary>
    /// Deactivates and returns the same object, so it can wrap a Make call; Host.Find still finds
    /// it by name.
    /// </summary>
    static GameObject Hidden(GameObject o)
    {
        o.SetActive(false);
        return o;
    }

    static GameObject MainCamera(float x, float y, float z)
    {
        // Camera.main finds the camera through this tag.
        var cam = Make("Main Camera", x, y, z, null, "MainCamera");
        cam.AddComponent<Camera>();
        return cam;
    }

    static void MainMenu()
    {
        var menu = MainCamera(0, 0, -10).AddComponent<mainmenu>();
        menu.play = Button("play", 0, 3, menu.gameObject);
        menu.moreapps = Button("moreapps", 0, 1, menu.gameObject);
        menu.fb = Button("feedback", 0, -1, menu.gameObject);
        menu.exit = Button("exit", 0, -3, menu.gameObject);
        menu.dialogexit = Make("exitdialog", 0, 0, 2, menu.gameObject);
        menu.yes = Button("yes", -2, 0, menu.dialogexit);
        menu.no = Button("no", 2, 0, menu.dialogexit);
        // Deactivated after its buttons are made, so yes and no stay inactive in the hierarchy,
        // and the click command refuses them, until the dialog is shown.
        menu.dialogexit.SetActive(false);
    }

    static void Shop()
    {
        var cam = MainCamera(0, 0, -10);
        var shop = cam.AddComponent<excavatorselectionscript>();
        shop.price = Text("price", 0, 4, cam);
        shop.cash = Text("cash", 5, 4, cam);
        shop.yellow = Vehicle("yellow", cam);
        // Both vehicles exist from the start; only yellow is active and set as t.
        shop.red = Hidden(Vehicle("red", cam));
        shop.t = shop.yellow;
        // The two bars share one position.
        shop.yelowbusbar = Make("yellowbar", 0, -6, 1, cam);
        shop.whitebusbar = Make("whitebar", 0, -6, 1, cam);
        shop.buy = Button("buy", 0, -2, cam);
        // None of these three buttons is stored in a field; only their names and colliders tell
        // them apart.
        Button("left", -6, 0, cam);
        Button("right", 6, 0, cam);
        Button("select", 0, -4, cam);
        shop.cashdialog = Make("cashdialog", 0, 0, 2, cam);
        shop.Okbutton = Button("okbutton", 0, -1, shop.cashdialog);
        shop.cashdialog.SetActive(false);
        shop.mat1 = new Material { name = "mat1" };
        shop.mat2 = new Material { name = "mat2" };
        // All 45 slots are left null.
        shop.materials = new Material[45];
    }

    static GameObject Vehicle(string name, GameObject cam)
    {
        var vehicle = Make(name, 0, 0, 5, cam);
        var body = vehicle.AddComponent<Renderer>();
        // Nine named materials, "yellow0" to "yellow8" for the yellow vehicle; the show command
        // prints the colour of the first.
        body.materials = new Material[9];
        for (int i = 0; i < body.materials.Length; i++)
            body.materials[i] = new Material { name = name + i };
        // Each vehicle's shift points at the vehicle itself.
        vehicle.AddComponent<shift>().t = vehicle;
        return vehicle;
    }

    /// <summary>Every level has this one layout: the dumper faces the final base, the turret stands
    /// behind it just out of range, and a "fail" rock lies off to its left.</summary>
    static void Level()
    {
        // Raised 5 units. CameraFollow's Start keeps the offset from excavator2 at (8, 0, 4),
        // which is (-8, 5, -14), so after ChangeTarget the camera sits at (-8, 6, -14) from the
        // dumper at (0, 1, 0).
        var cam = MainCamera(0, 5, -10);
        cam.AddComponent<AudioListener>();
        var dialogs = cam.AddComponent<GameDialogs>();
        var vehicles = cam.AddComponent<VehicleController>();
        var timer = cam.AddComponent<TimeController>();
        var follow = cam.AddComponent<CameraFollow>();
        var controls = Make("controls", 0, 0, 0, cam);
        var joystick = Button("joystick", -5, -3, controls);
        // dig.joyForward later gets this same Sprite instance, so a reference comparison matches
        // the joystick's starting sprite.
        joystick.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "joyForward" };
        var arrow = Hidden(Make("dumperarrow", 0, 0, 1, cam));
        var fillAgain = Hidden(Text("fillagain", 0, 1, cam).gameObject);
        timer.cam = cam.camera;
        timer.gameControler = controls;
        timer.buttonPaused = Button("pause", -6, 3, controls, "pause");
        timer.timeTM = Text("time", 0, 3, cam);
        dialogs.dialogPaused = Hidden(Make("pauseddialog", 0, 0, 2, cam));
        dialogs.dialogTimesUp = Hidden(Make("timesupdialog", 0, 0, 2, cam));
        dialogs.dialogFailed = Hidden(Make("faileddialog", 0, 0, 2, cam));
        dialogs.dialogSuccess = Hidden(Make("successdialog", 0, 0, 2, cam));
        // One clip shared by finalpoint, the turret's AudioSource and enem.
        var failSound = new AudioClip { name = "levelfail" };

        var dumper = Make("dumper", 0, 1, 0, null, "Player");
        dumper.AddComponent<Rigidbody>().isKinematic = true;
        Drivable(dumper, false);
        dumper.AddComponent<AudioSource>();
        var end = dumper.AddComponent<finalpoint>();
        // The offsets of 2 and -2 on z match the front and back fans below.
        end.frontoffSets = new Vector3(0, 0, 2);
        end.backoffSets = new Vector3(0, 0, -2);
        end.explosion_Prefab = Hidden(Make("explosion", 0, 0, 0));
        end.gamecontrols = controls;
        end.dialogFail = dialogs.dialogFailed;
        end.levelfailSound = failSound;
        end.levelCompleteSound = new AudioClip { name = "levelcomplete" };
        Make("frontfan", 0, 1, 2, dumper, "ffan").AddComponent<fanrotation>();
        Make("backfan", 0, 1, -2, dumper, "bfan").AddComponent<fanrotation>();
        var sandInDumper = Hidden(Make("sandindumper", 0, 1, 0, dumper));
        var finalBase = Make("finalbase", 0, 0, 20, null, "finalbase");
        // Scaled to a box spanning x -3 to 3 and z 17 to 23, straight ahead of the dumper along
        // +z.
        finalBase.transform.localScale = new Vector3(6, 1, 6);
        finalBase.AddComponent<Collider>();
        // Tagged fail, 10 units to the dumper's left.
        Make("rock", -10, 1, 0, null, "fail").AddComponent<Collider>();

        vehicles.dumper = timer.dumper = dumper;
        // Two excavators, at (8, 0, 0) and (8, 0, 4).
        vehicles.exc = new GameObject[2];
        var sandParticles = Make("sandparticles", 8, 1, 2);
        for (int i = 0; i < vehicles.exc.Length; i++)
        {
            var excavator = vehicles.exc[i] = Make("excavator" + (i + 1), 8, 0, 4 * i);
            Drivable(excavator, true);
            excavator.AddComponent<Animation>().AddClip("Take 001", 2);
            var dig = excavator.AddComponent<excavatormovement>();
            // Both excavators share the arrow, camera, sand in the dumper, joystick, particles and
            // fill-again text; each gets its own bucket sand and body.
            dig.dumperArrow = arrow;
            dig.hcamera = cam.camera;
            dig.excavatorinsand = Hidden(Make("sandinbucket", 0, 1, 2, excavator));
            dig.sandindumper = sandInDumper;
            dig.excavatorbody = Make("body", 0, 1, 0, excavator);
            dig.joystick = joystick;
            dig.sandpar = sandParticles;
            dig.joyForward = joystick.GetComponent<SpriteRenderer>().sprite;
            dig.joyReverse = new Sprite { name = "joyReverse" };
            dig.fillAgainTextMesh = fillAgain;
        }
        vehicles.excavator1 = timer.excavator1 = vehicles.exc[0];
        vehicles.excavator2 = vehicles.exc[1];
        follow.target = vehicles.exc[1].transform;
        follow.dumper = dumper.transform;

        // 348 units behind the dumper along z.
        var turret = Make("turret", 0, 1, -348);
        turret.AddComponent<AudioSource>().clip = failSound;
        var gun = turret.AddComponent<enem>();
        gun.Target = dumper.transform;
        gun.lifeCount = 5;
        // Five markers, one per life, at x 3 to 7 along the camera's top.
        gun.ayazLife = new GameObject[5];
        for (int i = 0; i < gun.ayazLife.Length; i++)
            gun.ayazLife[i] = Make("life" + (i + 1), 3 + i, 4, 1, cam);
        gun.gun_Emitter_Object = Make("gun", 0, 1, 1, turret);
        gun.gun_Emitter_Object.AddComponent<ParticleEmitter>();
        gun.gun_Emitter_Object.AddComponent<AudioSource>().clip = new AudioClip { name = "gunshot" };
        gun.bullet_Impact_Prefab = Hidden(Make("impact", 0, 0, 0));
        gun.levelfailSound = failSound;
        Make("mainrotator", 0, 2, 0, turret, "mainrotator").AddComponent<rotationexcavator>();
        Make("backrotator", 0, 2, -1, turret, "backrotator").AddComponent<rotationexcavator>();

        // This object is not under the camera: a click projects its offset (6, -1, 15) onto the
        // camera's axes, giving mouse (6, -1), and the ray from (6, 4, -10) along +z enters its
        // box after 14.5 units.
        var waterfallSwitch = Make("waterfallswitch", 6, 4, 5).AddComponent<WaterfallSwitch>();
        waterfallSwitch.gameObject.AddComponent<Collider>();
        waterfallSwitch.water = Make("water", 6, 0, 8);
        // The water shows from the start, while the waterfall starts hidden.
        waterfallSwitch.waterfall = Hidden(Make("waterfall", 6, 2, 8));
        var music = Make("music", 0, 0, 0);
        music.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
        music.AddComponent<LoopingSound>();
    }

    /// <summary>The excavators drive from the start; the dumper waits for ChangeCar.</summary>
    static void Drivable(GameObject vehicle, bool driving)
    {
        // Host.Frame neither starts nor updates a disabled behaviour until it is enabled.
        vehicle.AddComponent<CarController>().enabled = driving;
        vehicle.AddComponent<Rotation>().enabled = driving;
    }
}
