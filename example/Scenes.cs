/*
 * Creates every object of a scene in code when the engine reports a load, keyed on the build
 * index: a splash, a main menu, the level in scene 3 and an ending for scenes 5 and 6, while other
 * indexes stay empty. The level is laid out along straight lanes that start at the spawn and run
 * at fixed camera yaws, and Lane turns a yaw, distance and height into a world point. Make, Add
 * and Box are the building blocks; Add fills each component's fields at once, so objects are wired
 * to one another before Build returns.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the objects of each scene, with the values the scene holds, when the engine loads it.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Yaws in degrees: Back is Forward plus 180, Left and Right are Forward minus and plus 90, and
    /// HalfLeft is Forward minus 45, halfway to Left.
    /// </summary>
    public const float Forward = -83, Back = 97, Left = -173, Right = 7, HalfLeft = -128;

    /// <summary>
    /// Twelve names, one for each star id 0 to 11 that the melons and the rainbow trail use.
    /// </summary>
    static readonly string[] StarNames =
    {
        "Sunny Shore", "Palm Path", "Tide Pool", "Coconut Cove", "Rainbow Run", "Windy Fan",
        "Cloud Hop", "Icy Slide", "Waterfall Ledge", "Lift Ride", "Crumble Crossing", "Laser Lane",
    };

    /// <summary>
    /// Inactive holder made in Level; particles, the pause menu and other objects parented to it
    /// are built inactive and handed to components as prefabs.
    /// </summary>
    static GameObject prefabs;

    public static void Build(Scene scene)
    {
        switch (scene.buildIndex)
        {
            case 0:
                // The splash gets a 3-second timer and scene index 2, the main menu's index below.
                Add<Menu_Splash>(Make("Splash"), s => { s.Timer = 3; s.SceneIndex = 2; });
                break;
            case 2:
                var menu = Make("Main Menu");
                Add<Menu_MainMenu>(menu, m =>
                {
                    m.MenuAnim = Add<Animator>(menu);
                    m.ButtonClickAudio = Sound("Button Click", menu);
                    m.MenuSwipeAudio = Sound("Menu Swipe", menu);
                    m.GameStartAudio = Sound("Game Start", menu);
                    m.CreditsObj = Make("Credits", menu);
                });
                break;
            case 3:
                Level();
                break;
            case 5:
            // Both ending scenes are built alike.
            case 6:
                var ending = Make("Ending");
                // The ending's Animator sits on a child model, not on the object that holds
                // EndAnim.
                Add<EndAnim>(ending).PlayerAnim = Add<Animator>(Make("Player Model", ending));
                break;
        }
    }

    /// <summary>
    /// A point on the lane that leaves the spawn at the given camera yaw.
    /// </summary>
    public static Vector3 Lane(float yaw, float distance, float height = 1) => Quaternion.Euler(0, yaw, 0) * new Vector3(0, 0, distance) + new Vector3(0, height, 0);

    /// <summary>
    /// offset is added to the parent's world position only, so the parent's rotation does not turn
    /// it: an offset (0,0,-8) under a pivot at (0,2,0) lands at (0,2,-8). Parenting comes first,
    /// then the world position, then the active flag.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, Vector3 offset = default, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null)
        {
            g.transform.SetParent(parent.transform);
            offset += parent.transform.position;
        }
        g.transform.position = offset;
        g.SetActive(active);
        return g;
    }

    static T Add<T>(GameObject g, Action<T> set = null) where T : Component, new()
    {
        // set runs before Add returns, so lambdas that read loop variables see their current
        // values.
        var c = g.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    static GameObject Box(GameObject g, float x, float y, float z, bool trigger = false, float lift = 0)
    {
        // lift moves the box centre on its own object: Zone's -0.9 puts its 0.4-high pad from 1.1
        // to 0.7 below the origin, which at the default lane height of 1 is y -0.1 to 0.3, on the
        // ground top.
        Add<BoxCollider>(g, b => { b.size = new Vector3(x, y, z); b.isTrigger = trigger; b.center = new Vector3(0, lift, 0); });
        return g;
    }

    /// <summary>
    /// A trigger pad on the ground, flat so that a jump clears it before the ground check counts it.
    /// </summary>
    static GameObject Zone(string name, Vector3 position) => Box(Make(name, null, position), 2, 0.4f, 2, true, -0.9f);

    /// <summary>
    /// Each sound gets its own child object, so it can be switched through active without touching
    /// the parent.
    /// </summary>
    static AudioSource Sound(string name, GameObject parent, bool active = true) => Add<AudioSource>(Make(name, parent, default, active));

    static GameObject Particle(string name)
    {
        // Each particle hangs under the inactive prefabs holder with a DeleteParticle whose
        // DeleteTime is 1.
        var g = Make(name, prefabs);
        Add<DeleteParticle>(g).DeleteTime = 1;
        return g;
    }

    static TextMeshProUGUI Text(string name, GameObject parent) => Add<TextMeshProUGUI>(Make(name, parent));

    /// <summary>
    /// Builds count items from indexes 0 to count - 1, e.g. Many(12, ...) for the twelve checklist
    /// entries.
    /// </summary>
    static T[] Many<T>(int count, Func<int, T> make) => Enumerable.Range(0, count).Select(make).ToArray();

    /// <summary>
    /// Builds in dependency order: managers first, then the player and camera that later parts
    /// refer to, then menus, HUD, checkpoints and each lane.
    /// </summary>
    static void Level()
    {
        // Reassigned on each level build, so Particle calls below attach to this level's holder.
        prefabs = Make("Prefabs", null, default, false);
        // URO, CheckpointManager, DataManager, HUDManager and AudioManager share this one object.
        var uro = Make("URO");
        var u = Add<URO>(uro);
        var cm = Add<CheckpointManager>(uro);
        Add<DataManager>(uro);
        var hm = Add<HUDManager>(uro);
        var am = Add<AudioManager>(uro);
        am.MainMusic_source = Sound("Main Music", uro);
        am.MainMusic_source.volume = AudioManager.Volume_Music;
        am.MainMusic_source.Play();
        // Bonus music starts playing at volume 0 alongside the main track.
        am.MainMusic_bonus_source = Sound("Bonus Music", uro);
        am.MainMusic_bonus_source.volume = 0;
        am.MainMusic_bonus_source.Play();
        // The 2-high ground is centred 1 below the origin, so its top is at y 0.
        Box(Make("Ground", null, new Vector3(0, -1, 0)), 300, 2, 300);

        // Lane(0, 0) is (0, 1, 0): the 2-high player box then spans y 0 to 2, resting on the
        // ground.
        var player = Make("Player", null, Lane(0, 0));
        player.tag = "Player";
        // Rigidbody gravity is off; Player_AirPhysics gets Gravity -25 instead.
        Add<Rigidbody>(player).useGravity = false;
        Box(player, 1, 2, 1);
        var pc = Add<Player_Controller>(player);
        var pi = Add<Player_Input>(player, i => i.SprintPart = Particle("Sprint Burst"));
        Add<Player_AirPhysics>(player, a => { a.Gravity = -25; a.MaxFallingSpeed = 40; });
        var model = Make("Player Model", player);
        Add<Animator>(model);
        // Three scarf materials; each dressed renderer starts with the first, and Player_Scarf
        // receives all three.
        var scarfs = new[] { "Scarf Ground", "Scarf Jump", "Scarf Double Jump" }.Select(n => new Material { name = n }).ToArray();
        GameObject Dressed(string name) => Add<MeshRenderer>(Make(name, model), r => r.material = scarfs[0]).gameObject;
        Add<Player_Scarf>(player, s => { s.PlayerScarf = Dressed("Scarf"); s.PlayerShoe = new[] { Dressed("Left Shoe"), Dressed("Right Shoe") }; s.ScarfMats = scarfs; });
        Add<Player_Shadow>(player, s => { s.Shadow = Make("Shadow"); s.DownRayPosition = Make("Shadow Ray", player).transform; });
        // The ground check sits 1 below the player's origin: a 0.2-high trigger from y -0.1 to
        // 0.1, straddling the ground top.
        Add<Player_GroundCollider>(Box(Make("Ground Check", player, new Vector3(0, -1, 0)), 0.8f, 0.2f, 0.8f, true)).PC = pc;
        var jump = Make("Jump Sound", player);
        // RandomAudio's list gets one AudioSource on the same object, carrying a clip named Jump.
        var jumpSound = Add<RandomAudio>(jump, r => r.AudioList.Add(Add<AudioSource>(jump, a => a.clip = new AudioClip { name = "Jump" })));

        // The yaw pivot is at (0,1,0), the pitch pivot 1 higher at (0,2,0) and the rig 8 back at
        // (0,2,-8).
        var yaw = Make("YawPivot", null, Lane(0, 0));
        var pitch = Make("PitchPivot", yaw, new Vector3(0, 1, 0));
        var rig = Make("Camera Rig", pitch, new Vector3(0, 0, -8));
        // The camera is a root object started at the rig's position, not a child of it; its
        // controller gets the rig and player transforms.
        var camera = Make("Camera", null, rig.transform.position);
        Add<Rigidbody>(camera).useGravity = false;
        Box(camera, 0.5f, 0.5f, 0.5f, true);
        var cc = Add<Player_CameraController>(camera, c => { c.PlayerTransform = player.transform; c.CameraPivotRigTransform = rig.transform; });
        // Euler(60, Forward, 0) turns (0,0,-8) into about 6.9 up and 4 out along the Back yaw, so
        // this CameraMove trigger sits near y 8.9 behind the spawn.
        var cameraMove = Box(Make("Camera Move", null, pitch.transform.position + Quaternion.Euler(60, Forward, 0) * new Vector3(0, 0, -8)), 3, 3, 3, true);
        cameraMove.tag = "CameraMove";

        pc.WalkSpeed = 6;
        pc.MaxWalkSpeed = 6;
        pc.WalkStartSpeed = 1;
        pc.RunSpeed = 30;
        pc.MaxRunSpeed = 10;
        pc.RunStartSpeed = 4;
        pc.MoveDecell = 2;
        pc.GroundDecell = 2;
        pc.JumpPower = 9;
        pc.BouncePower = 12;
        pc.YawThreshold = 5.625f;
        pc.PitchThreshold = 5.625f;
        pc.Audio_Jump = jump;
        pc.CC = cc;
        pc.URO = u;
        pc.PlayerCam = camera.transform;
        pc.PlayerModelTransform = model.transform;
        pc.YawPivotTransform = yaw.transform;
        pc.PitchPivotTransform = pitch.transform;
        pc.PartMelon = Particle("Melon Burst");
        pc.PartRun = Particle("Run Dust");
        // PartJump and PartJump2 share one particle, and PartJumpTrans shares the run dust spot at
        // the player's feet.
        pc.PartJump = pc.PartJump2 = Particle("Jump Dust");
        pc.PartDeath = Particle("Death Burst");
        pc.PartFan = Particle("Fan Wind");
        pc.PartRunTrans = Make("Run Dust Spot", player, new Vector3(0, -1, 0)).transform;
        pc.PartJumpTrans = pc.PartRunTrans;
        pc.DashSound = Sound("Dash Sound", player);
        pc.FanEnterSound = Sound("Fan Sound", player);
        pc.JumpSound = jumpSound;

        var menu = Make("Pause Menu", prefabs);
        Add<Menu_PauseScreen>(menu, m =>
        {
            m.PauseAnim = Add<Animator>(menu);
            m.ButtonClickAudio = Sound("Button Click", menu);
            m.MenuAppearAudio = Sound("Menu Appear", menu);
            m.MenuSwipeAudio = Sound("Menu Swipe", menu);
            m.MenuDisappearAudio = Sound("Menu Disappear", menu);
        });
        // The pause menu built under prefabs is handed to PauseManager as its prefab.
        Add<PauseManager>(Make("Pause Manager")).pauseMenuPrefab = menu;
        // Lane(0, 0, 8) is (0, 8, 0), straight above the spawn.
        Make("StarPosition", null, Lane(0, 0, 8));

        var hud = Make("HUD");
        // One unlit sprite is shared by the HUD manager, the checklist images and the gateway
        // stars, so all start unlit.
        var unlit = new Sprite { name = "Unlit Star" };
        hm.UnlitStarSprite = unlit;
        hm.LitStarSprite = new Sprite { name = "Lit Star" };
        hm.StarCounter = Make("Star Counter", hud, default, false);
        hm.StarCounterText = Text("Star Counter Text", hm.StarCounter);
        hm.StarCounter_Anim = Add<Animator>(hm.StarCounter);
        hm.StarFound = Make("Star Found", hud, default, false);
        hm.StarText = Text("Star Text", hm.StarFound);
        hm.ExtraHelp = Make("Extra Help", hud, default, false);
        hm.Help_Anim = Add<Animator>(hm.ExtraHelp);
        hm.StarList = Make("Star List", hud, default, false);
        hm.StarList_Anim = Add<Animator>(hm.StarList);
        // Help is the only HUD part made active; counter, star found, extra help, star list and
        // fade start hidden.
        hm.Help = Make("Help", hud);
        hm.Prompts_Anim = Add<Animator>(hm.Help);
        hm.FadeObj = Make("Level Fade", hud, default, false);
        hm.Fade_Anim = Add<Animator>(hm.FadeObj);
        hm.DeathFade = Make("Death Fade", prefabs);
        hm.StarFlingObj = Make("Fling Star", prefabs);
        Add<BI_StarFling>(hm.StarFlingObj);
        hm.StarNames = StarNames;
        hm.StarChecklist = Many(12, i => Text("Checklist " + (i + 1), hm.StarList));
        hm.ChecklistStars = Many(12, i => Add<Image>(Make("Checklist Star " + (i + 1), hm.StarList), m => m.sprite = unlit));
        hm.StarSong = Sound("Star Song", hud);
        // HUD_Fade is wired to both the HUD manager and the player input.
        Add<HUD_Fade>(Make("HUD_Fade"), f => { f.HM = hm; f.PI = pi; f.IdleLimit = 1; });
        Add<WindowManager>(Make("WindowManager"));

        cm.RedFlagSprite = new Sprite { name = "Red Flag" };
        cm.GreenFlagSprite = new Sprite { name = "Green Flag" };
        var checkpointPart = Particle("Checkpoint Sparkle");
        // id is 1-based and lands in cm.Checkpoint[id - 1]; ids 1 to 7 are used, so that array
        // must hold at least seven entries.
        void Checkpoint(int id, Vector3 position)
        {
            var point = Zone("Checkpoint " + id, position);
            Add<Checkpoint>(point);
            Add<CheckpointID>(point, c =>
            {
                c.CheckpointIDNo = id;
                // Every flag starts with the red sprite, and all checkpoints share one sparkle
                // particle.
                c.FlagSprite = Add<SpriteRenderer>(Make("Flag " + id, point), f => f.sprite = cm.RedFlagSprite);
                c.Part = checkpointPart;
                c.PartTransform = point.transform;
                c.Sound = Add<AudioSource>(point);
            });
            cm.Checkpoint[id - 1] = point;
        }
        (GameObject self, GameObject sound, GameObject sparkle) Pickup(string name, Vector3 position)
        {
            // A station root holds the pickup, a 1-unit trigger box, plus its sound and sparkle,
            // both inactive.
            var station = Make(name + " Station", null, position);
            return (Box(Make(name, station), 1, 1, 1, true), Make(name + " Sound", station, default, false), Make(name + " Sparkle", station, default, false));
        }
        // Solid colliders, not triggers, for things to stand on or bump into.
        GameObject Solid(string name, Vector3 position, float x, float y, float z) => Box(Make(name, null, position), x, y, z);

        // Forward: star melons 1 to 4, candy, the rainbow trail, the shortcut, the glass and the gateway.
        // Half left: star melons 6 to 12.
        Checkpoint(1, Lane(0, 0));
        // Eleven melons skip id 4, which the rainbow trail owns: i 0 to 3 give ids 0 to 3 on
        // Forward at 4, 6, 8 and 10, and i 4 to 10 give ids 5 to 11 on HalfLeft at 4 to 16; e.g. i
        // 4 is Star Melon 6 at Lane(HalfLeft, 4, 1.5).
        for (int i = 0; i < 11; i++)
        {
            int id = i < 4 ? i : i + 1;
            var (melon, sound, sparkle) = Pickup("Star Melon " + (id + 1), i < 4 ? Lane(Forward, 4 + 2 * i, 1.5f) : Lane(HalfLeft, 2 * i - 4, 1.5f));
            // A second, solid box is added next to the pickup's trigger box.
            Box(melon, 1, 1, 1);
            Add<Collect_Melon>(melon, m => { m.StarID = id; m.self = melon; m.AudioObject = sound; m.ParticleObject = sparkle; });
        }
        Add<Collect_Candy>(Box(Make("Candy", null, Lane(Forward, 12, 1.5f)), 1, 1, 1, true));
        Checkpoint(2, Lane(Forward, 14));
        var trail = Make("Rainbow Trail", null, Lane(Forward, 20));
        var trailing = Add<Collect_RainbowTrail>(trail, t => { t.StarID = 4; t.Music = Add<AudioSource>(trail); });
        // Four rainbow melons at Forward 17, 19, 21 and 23 straddle the trail at 20; the first is
        // the trail's OriginObj, the other three go into TrailObjects with IsInATrail set.
        for (int i = 0; i < 4; i++)
        {
            var (melon, sound, sparkle) = Pickup(i == 0 ? "Rainbow Starter" : "Rainbow Melon " + i, Lane(Forward, 17 + 2 * i, 1.5f));
            // The lambda reads i, which works because Add runs it before the loop advances.
            Add<Collect_RainbowMelon>(melon, m => { m.self = melon; m.AudioObject = sound; m.ParticleObject = sparkle; m.RainBowTrail = trail; m.IsInATrail = i > 0; });
            if (i == 0)
            {
                trailing.OriginObj = melon;
            }
            else
            {
                trailing.TrailObjects.Add(melon);
            }
        }
        // The bridge stands on yaw Forward + 20 at the same distance, at ground height.
        Add<Shortcut>(Zone("Shortcut", Lane(Forward, 26))).ShortcutObject = Make("Shortcut Bridge", null, Lane(Forward + 20, 26, 0));
        // A 0.5 by 1 by 4 block roughly across the Forward lane at 29, before the gateway.
        var glass = Solid("Glass", Lane(Forward, 29, 0.5f), 0.5f, 1, 4);
        Add<Glass>(glass, g => { g.GlassAnim = Add<Animator>(glass); g.Audio_InitialBreak = Add<AudioSource>(glass); });
        var gateway = Make("Gateway", null, Lane(Forward, 34, 3));
        // Twelve unlit gateway stars and twelve inactive lit ones, one pair per star id.
        hm.GatewayStars = Many(12, i => Add<SpriteRenderer>(Make("Gateway Star " + (i + 1), gateway), r => r.sprite = unlit));
        hm.GatewayLitStars = Many(12, i => Make("Gateway Lit Star " + (i + 1), gateway, default, false));
        // The portal starts inactive; its child is a flat pad like Zone's, 3 by 8, tagged
        // GatewayVolume.
        hm.GatewayPortal = Make("Portal", null, Lane(Forward, 34), false);
        Box(Make("GatewayVolume", hm.GatewayPortal), 3, 0.4f, 8, true, -0.9f).tag = "GatewayVolume";

        // Back: water.
        Add<KillTag>(Zone("Water", Lane(Back, 5)));

        // Left: cloud, fan, ice, waterfall, lift, moving floor, crumble platform and the level end.
        Add<FanPlatform>(Box(Make("Fan", null, Lane(Left, 11, 1.5f)), 2, 3, 2, true), f => { f.FanStrength = 40; f.MaxYSpeed = 5; });
        // At height -0.1 the 0.3-high cloud spans y -0.25 to 0.05, just above the ground top, and
        // serves as its own spawn point.
        var cloud = Solid("Cloud", Lane(Left, 5, -0.1f), 2, 0.3f, 2);
        Add<CloudBouncer>(cloud, c => { c.SpawnPoint = cloud.transform; c.ParticleObject = Particle("Cloud Puff"); c.AudioObject = Sound("Cloud Sound", cloud).gameObject; });
        // At height -0.5 the 1-high ice spans y -1 to 0, flush with the ground top.
        Add<Ice>(Solid("Ice", Lane(Left, 20, -0.5f), 3, 1, 3));
        // Waterfall music and ambience start inactive, beach ambience active.
        Add<BI_WaterfallTrigger>(Zone("Waterfall", Lane(Left, 24)), w =>
        {
            w.Music = Sound("Waterfall Music", w.gameObject, false).gameObject;
            w.MusicB = Sound("Waterfall Ambience", w.gameObject, false).gameObject;
            w.MusicC = Sound("Beach Ambience", w.gameObject).gameObject;
        });
        // The lift is a child of a pivot at Left 28, height 3, with gravity off; the MovingTag
        // triggers at heights 6.6 and 2.3 mark its top and bottom.
        var lift = Box(Make("Lift", Make("Lift Pivot", null, Lane(Left, 28, 3))), 2, 0.4f, 2);
        Add<Rigidbody>(lift).useGravity = false;
        Add<MovingPlatform>(lift).MoveSpeed = 2;
        Add<MovingTag>(Box(Make("Lift Top", null, Lane(Left, 28, 6.6f)), 2, 0.2f, 2, true));
        Add<MovingTag>(Box(Make("Lift Bottom", null, Lane(Left, 28, 2.3f)), 2, 0.2f, 2, true));
        // The floor starts at its own position and its end lies 6 further along the Left lane, 33
        // to 39.
        Add<MovingScript>(Solid("Moving Floor", Lane(Left, 33, -0.5f), 3, 1, 3), m =>
        {
            m.MoveSpeed = 2;
            m.Position1 = Make("Floor Start", null, Lane(Left, 33, -0.5f)).transform;
            m.Position2 = Make("Floor End", null, Lane(Left, 39, -0.5f)).transform;
        });
        // At height 1.25 the 0.5-high platform spans y 1 to 1.5.
        var crumble = Solid("Crumble Platform", Lane(Left, 44, 1.25f), 2, 0.5f, 2);
        Add<Rigidbody>(crumble).useGravity = false;
        Add<CrumblePlatform>(crumble).WarningTime = 1;
        // The end card is a hidden HUD child given to LevelEnd together with the URO component.
        Add<LevelEnd>(Zone("Level End", Lane(Left, 50)), e => { e.EndCard = Make("End Card", hud, default, false); e.URO = u; });

        // Right: hazards, each followed by a checkpoint.
        var grounder = Solid("Grounder", Lane(Right, 6, 0.5f), 1, 1, 1);
        // The grounder faces along the Right lane and, unlike every other Rigidbody in this file,
        // keeps the default useGravity.
        grounder.transform.rotation = Quaternion.Euler(0, Right, 0);
        Add<Rigidbody>(grounder);
        Add<Enemy_Grounder>(grounder, g => { g.Speed = 1; g.Frequency = 2; });
        Checkpoint(3, Lane(Right, 10));
        var thruster = Make("Thruster", null, Lane(Right, 14, 0.5f));
        // The flame is an inactive solid box under the thruster, beside inactive warning sparks
        // and two ignition sounds.
        Add<ThrusterBehavior>(thruster, t =>
        {
            t.ThrusterFlame = Box(Make("Flame", thruster, default, false), 2, 1, 0.5f);
            Add<Thruster>(t.ThrusterFlame);
            t.Part_Warning = Make("Warning Sparks", thruster, default, false);
            t.Audio_IgnitionWarning = Sound("Ignition Warning", thruster).gameObject;
            t.Audio_Ignition = Sound("Ignition", thruster).gameObject;
        });
        Checkpoint(4, Lane(Right, 18));
        var laser = Solid("Laser", Lane(Right, 22, 0.5f), 2, 1, 0.5f);
        Add<LaserBase>(laser);
        // The beam spins as a child of the solid laser base.
        Add<LaserSpin>(Make("Laser Beam", laser)).SpinSpeed = 90;
        Checkpoint(5, Lane(Right, 26));
        Add<Enemy_Flyer>(Solid("Flyer", Lane(Right, 30, 1.2f), 2, 0.8f, 0.5f));
        Checkpoint(6, Lane(Right, 34));
        // Only the pivot is turned to the Right yaw; the mover sits at the pivot's origin, so
        // turning does not move it. Its stops lie 3 before and 3.5 after it, at 35 and 41.5.
        var mover = Box(Make("Mover", Make("Mover Pivot", null, Lane(Right, 38, 0.5f))), 1, 1, 1, true);
        mover.transform.parent.rotation = Quaternion.Euler(0, Right, 0);
        Add<Rigidbody>(mover).useGravity = false;
        Add<Enemy_Mover>(mover).MoveSpeed = 2;
        Add<MovingTag>(Box(Make("Mover Stop A", null, Lane(Right, 35, 0.1f)), 1, 0.4f, 3, true));
        Add<MovingTag>(Box(Make("Mover Stop B", null, Lane(Right, 41.5f, 0.1f)), 1, 0.4f, 3, true));
        Checkpoint(7, Lane(Right, 45));

        // Scenery and sound around the spawn.
        Add<Beacon_Lookat>(Make("Beacon", null, Lane(Back, 10, 4))).Camera = camera;
        // The sea's material is what Program.Show prints with its texture offset.
        Add<TextureScrolling>(Add<MeshRenderer>(Make("Sea", null, Lane(Back, 30, 0)), r => r.material = new Material { name = "Sea Water" }).gameObject);
        // The seagull is made inactive 10 above the DelayStart object, which has SpawnTime 3.
        Add<DelayStart>(Make("Seagulls"), d => { d.SpawnTime = 3; d.Obj = Make("Seagull", d.gameObject, new Vector3(0, 10, 0), false); });
        // With a null parent the waves get a root object.
        Add<MuteOnStart>(Sound("Waves", null).gameObject);
    }
}
