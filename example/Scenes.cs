// The host's part: each scene of the game laid out in code, as Unity would load it from its scene file.
// Fields are set while the objects are inactive; the roots are activated last, managers first. Art is blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

/// <summary>
/// Each builder fills the static roots list, and Player and Shot parent their templates under the
/// prefabs object that Managers sets, so Managers must run first in a scene and builds must not
/// overlap.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Floors and platform tops go on Tiles and the LVL1 wall on Walls; as masks they are 1
    /// &lt;&lt; 6 = 64 for Movement's tileLayerMask and 1 &lt;&lt; 7 = 128 for a guard's
    /// whatIsWall.
    /// </summary>
    public const int Tiles = 6, Walls = 7;
    /// <summary>
    /// Every name becomes one Sound in the AudioManager; the music and cinematic names the scenes
    /// pass to PlaySound, Cinematic and PlaySoundOnActivated all appear here.
    /// </summary>
    static readonly string[] soundNames =
    {
        "AmbientB2", "Boss0Background", "Boss1Background", "BulletBoss1", "Camera", "CloseDoor", "DeathB1", "DeathB2",
        "FinalSong", "Guard_Suspicion_Girl", "Guard_suspicion", "LittleScream", "MainMenuBackground", "MainMenuButton",
        "OpenDoor", "PlayerHurt", "PlayerIn", "PlayerOut", "PlayerShot", "RobDeath", "Splash", "Step", "Switch",
        "CinematicMusic1", "CinematicMusic2", "Disc", "Level1Background", "Level2Background",
    };
    /// <summary>
    /// Holds the top-level objects created active during the current build, in creation order; the
    /// Add wrapper replaces the list at each build and activates its entries afterwards.
    /// </summary>
    static List<GameObject> roots;
    static GameObject prefabs, objectiveHUD;

    /// <summary>
    /// Assigns by key, so registering again replaces the same nine builders instead of adding to
    /// them.
    /// </summary>
    public static void Register()
    {
        Add("Intro", Intro);
        Add("MainMenu", MainMenu);
        Add("LVL1", LVL1);
        Add("LVL2", LVL2);
        Add("BossLVL1", BossLVL1);
        Add("BossLVL2", BossLVL2);
        Add("Death", Death);
        Add("GameOver", GameOver);
        Add("GG", GG);
    }

    /// <summary>
    /// Only objects that Obj queued are activated here; a root made with active: false, such as
    /// Prefabs, Confetti, ExitPainting or EndCanvas, stays inactive after the build.
    /// </summary>
    static void Add(string name, Action build) => SceneManager.sceneBuilders[name] = () =>
    {
        roots = new List<GameObject>();
        build();
        roots.ForEach(r => r.SetActive(true));
    };

    /// <summary>
    /// The object is deactivated before anything else, so components added later attach to an
    /// inactive object; a child gets its own active flag at once but stays inactive in the
    /// hierarchy until its root is activated, while a root is only queued in roots.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, string tag = "Untagged", GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        g.SetActive(false);
        g.tag = tag;
        g.transform.parent = parent?.transform;
        g.transform.position = new Vector3(x, y, 0);
        if (parent != null) g.SetActive(active);
        else if (active) roots.Add(g);
        return g;
    }

    /// <summary>
    /// The set callback runs right after AddComponent, while an object from Obj is still inactive;
    /// the component is returned so builders can keep it, as Managers does with the Slider.
    /// </summary>
    static T Add<T>(GameObject g, Action<T> set = null) where T : Component, new()
    {
        var c = g.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    /// <summary>
    /// Trigger boxes serve as sensors and interaction zones, solid ones as floors, doors and
    /// bodies; the box is centred on the object, so a box 1 high at y 0 spans -0.5 to 0.5.
    /// </summary>
    static BoxCollider2D Box(GameObject g, float width, float height, bool trigger) =>
        Add<BoxCollider2D>(g, c => { c.size = new Vector2(width, height); c.isTrigger = trigger; });

    // campos serializados privados, como los rellena la escena
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    static Sprite Art(string name) => new Sprite { name = name };

    /// <summary>
    /// GameManager.player starts as the StartPoint object; Player replaces it in scenes with a
    /// player, while Intro, MainMenu, Death, GameOver and GG keep StartPoint there, which is why
    /// the GameManager is returned.
    /// </summary>
    static GameManager Managers()
    {
        var start = Obj("StartPoint", 0, 1.5f);
        var gm = Add<GameManager>(Obj("GameManager", tag: "GameManager"), g => { g.start = start; g.player = start; g.maximumAttempts = 3; });
        var volume = Obj("VolumeSlider");
        var slider = Add<Slider>(volume, s => s.value = 1);
        Add<AudioManager>(Obj("AudioManager"), a =>
        {
            a.volume = 1;
            a.volumeController = slider;
            // No AudioSource is set on any Sound here; Host's run command skips sounds whose
            // source is null.
            a.sounds = soundNames.Select(n => new Sound { name = n, clip = new AudioClip { name = n }, volume = 1, pitch = 1 }).ToArray();
        });
        // The same Slider is both AudioManager.volumeController and MultipleSlider.slider, and it
        // starts at 1.
        Add<MultipleSlider>(volume, m => m.slider = slider);
        Add<SceneLoader>(Obj("SceneLoader"));
        Add<ZoomController>(Obj("ZoomController"));
        // Inactive and not queued, so the bullet and shot templates parented under it stay
        // inactive in the hierarchy.
        prefabs = Obj("Prefabs", active: false);
        return gm;
    }

    static GameObject Player(GameManager gm, string status)
    {
        // Placed where StartPoint is, (0, 1.5); with a box 2 high it spans y 0.5 to 2.5, resting
        // on the top of a floor at y 0.
        var p = Obj("Player", 0, 1.5f, "Player");
        gm.player = p;
        Add<Rigidbody2D>(p);
        Box(p, 1, 2, false);
        Add<SpriteRenderer>(p, s => s.material = new Material { name = "Default" });
        Add<Animator>(p);
        // Host's input commands find this component with FindObjectOfType and send messages to its
        // object; the scheme command overwrites this value.
        Add<PlayerInput>(p, i => i.currentControlScheme = "Pc-Mouse");
        var dust = Add<ParticleSystem>(Obj("Dust", 0, 0.5f, parent: p));
        // The gun is made inactive here; its shot point is added inside the Weapon callback below,
        // as its child at (1, 1.5).
        var gun = Obj("Gun", 0.5f, 1.5f, parent: p, active: false);
        // The bullet template sits under Prefabs with no gravity and a trigger box, and it has a
        // BulletGuard child whose DestroyProjectileOnCollision points back at the bullet itself.
        var bullet = Obj("Bullet", tag: "RobertBullet", parent: prefabs);
        var rb = Add<Rigidbody2D>(bullet, r => r.gravityScale = 0);
        Box(bullet, 0.5f, 0.5f, true);
        Add<SpriteRenderer>(bullet);
        Add<Projectile>(bullet, b => b.rb = rb);
        Add<DamageTakenManager>(bullet);
        var guard = Obj("BulletGuard", parent: bullet);
        Box(guard, 0.5f, 0.5f, true);
        Add<DestroyProjectileOnCollision>(guard, d => d.projectile = bullet);
        Add<Weapon>(gun, w => { w.shotCooldown = 0.25f; w.projectile = bullet; w.shotPoint = Obj("ShotPoint", 1, 1.5f, parent: gun).transform; });
        Add<Movement>(p, m =>
        {
            m.gun = gun;
            m.particle = dust;
            m.normalMaterial = new Material { name = "Normal" };
            m.jumpHeight = 5;
            m.playerStatus = status;
            // tileLayerMask is non-public, so it is set by reflection; 64 selects only the Tiles
            // layer.
            Set(m, "tileLayerMask", (LayerMask)(1 << Tiles));
        });
        Add<PlayerHealthManager>(p, h => { h.playerMaxHealth = 5; h.impact = Obj("Impact", 0, 1.5f, parent: p, active: false); });
        Add<PlayerInventory>(p);
        return p;
    }

    /// <summary>
    /// Floor(30, 0, 120) spans x -30 to 90 with its top at y 0.5; Floor(17, 5, 14) spans x 10 to 24
    /// with its top at 5.5.
    /// </summary>
    static void Floor(float x, float y, float width)
    {
        var f = Obj("Floor", x, y);
        f.layer = Tiles;
        Box(f, width, 1, false);
    }

    /// <summary>
    /// The pause and death canvases are children of CanvasContainer, which holds all three
    /// controllers; ContinueButton sits beside PauseMenu in PauseCanvas, not inside it, and
    /// FirstSelectedEvent gets it together with DieButton and the EventSystem.
    /// </summary>
    static void Canvases()
    {
        var events = Add<EventSystem>(Obj("EventSystem"));
        var container = Obj("CanvasContainer", tag: "canvasContainer");
        var pause = Obj("PauseCanvas", parent: container);
        var menu = Obj("PauseMenu", parent: pause);
        var resume = Obj("ContinueButton", parent: pause);
        Add<ContinueButton>(resume, b => b.pauseMenu = menu);
        var death = Obj("DeathCanvas", parent: container);
        var die = Obj("DieButton", parent: death);
        Add<CanvasContainerController>(container, c => { c.pauseCanvas = pause; c.deathCanvas = death; });
        Add<PauseMenuController>(container, c => c.pauseCanvas = pause);
        Add<FirstSelectedEvent>(container, f => { f.eventSystem = events; f.pauseButton = resume; f.dieButton = die; });
    }

    // el HUD de objetivos es de LVL1 y pasa de escena en escena; las demás lo ponen si aún no está
    static void ObjectiveHUD(bool own = false)
    {
        // With own set, the field is always overwritten by a new HUD; otherwise a HUD is built
        // only when none is held, as when the game starts straight in another player scene.
        if (objectiveHUD != null && !own) return;
        objectiveHUD = Obj("ObjectiveHUD", tag: "objectiveHUD");
        Add<ObjectiveHUDController>(objectiveHUD, o =>
        {
            o.animScream = Add<Animator>(Obj("ScreamObjective", parent: objectiveHUD));
            o.animWanderer = Add<Animator>(Obj("WandererObjective", parent: objectiveHUD));
        });
        Add<DisableOutOfLevels>(Obj("LevelObjectives", parent: objectiveHUD));
    }

    // lo que tienen todas las escenas con el jugador: managers, jugador, canvases, HUD de objetivos y música
    static GameObject PlayerScene(string status, string music, string stopped, bool ownHUD = false)
    {
        // Managers comes before Player because Player parents its bullet under Prefabs.
        var player = Player(Managers(), status);
        Canvases();
        ObjectiveHUD(ownHUD);
        // In LVL1, for example, this plays Level1Background and stops MainMenuBackground.
        Add<PlaySound>(Obj("Music"), p => { p.sound = new[] { music }; p.soundToStop = stopped; });
        return player;
    }

    static void FollowCamera(GameObject player, float objectiveX)
    {
        Obj("Objective", objectiveX, 4, "playerObjective");
        var c = Obj("MainCamera", 0, 1.5f);
        Add<Camera>(c);
        // Only the player is tracked; the offset puts the camera 1 above it and 10 behind it.
        Add<CameraController>(c, k => { k.targets = new List<Transform> { player.transform }; k.offset = new Vector3(0, 1, -10); k.smoothTime = 0.2f; });
    }

    /// <summary>
    /// The door body is a solid 1x3 box; its child trigger, 3 wide and tagged with triggerTag,
    /// carries DoorController and is what is returned, so SecurityCamera gets the trigger, not the
    /// body.
    /// </summary>
    static GameObject Door(string name, float x, string triggerTag)
    {
        var door = Obj(name, x, 2, "door");
        Add<SpriteRenderer>(door, s => s.sprite = Art("door"));
        Add<Animator>(door);
        Box(door, 1, 3, false);
        var trigger = Obj(name + "Trigger", x, 2, triggerTag, door);
        Box(trigger, 3, 3, true);
        Add<DoorController>(trigger, d => d.interactedSprite = Art("door_highlight"));
        return trigger;
    }

    static void Key(string name, float x)
    {
        var key = Obj(name, x, 1.5f, "key");
        Box(key, 1, 1, true);
        Add<SpriteRenderer>(key, s => s.sprite = Art("key"));
        Add<KeyController>(key, k => { k.interactSprite = Art("key_highlight"); k.inventorySprite = Art(name + "_icon"); });
    }

    static GameObject Painting(string name, float x, string tag, GameObject destination = null, bool active = true)
    {
        var painting = Obj(name, x, 1.5f, tag, active: active);
        Box(painting, 1.5f, 2, true);
        Add<SpriteRenderer>(painting, s => s.sprite = Art("painting"));
        Add<PictureInteraction>(painting, p => { p.destination = destination; p.interactSprite = Art("painting_highlight"); });
        return painting;
    }

    /// <summary>
    /// The lever stands 3 to the left of the camera: CamD at 58 has its switch at 55 and controls
    /// the trigger of DoorC at 61. SwitchCamera gets the view's trigger collider and the body's
    /// Animator.
    /// </summary>
    static void SecurityCamera(string name, float x, string switchTag, GameObject door = null)
    {
        var body = Obj(name, x, 5);
        var moving = Add<Animator>(body);
        var view = Obj(name + "View", x, 2, parent: body);
        var collider = Box(view, 2, 3, true);
        Add<SecurityCameraController>(view);
        Obj(name + "Light", x, 4, "cameraLight", view);
        var lever = Obj(name + "Switch", x - 3, 1.5f, switchTag);
        Box(lever, 1, 2, true);
        Add<SpriteRenderer>(lever, s => s.sprite = Art("switch"));
        Add<SwitchCamera>(lever, s => { s.camera = collider; s.cameraMovement = moving; s.door = door; s.interactSprite = Art("switch_highlight"); });
    }

    /// <summary>
    /// Children sit relative to x: WallCheck and LimitDetection 0.5 ahead, and Sight 3 ahead with a
    /// 5-wide box covering x + 0.5 to x + 5.5; Exclamation starts inactive and the AlertSign
    /// renderer starts disabled.
    /// </summary>
    static void Guard(string name, string tag, float x)
    {
        var guard = Obj(name, x, 1.5f, tag);
        Add<Rigidbody2D>(guard);
        Box(guard, 1, 2, false);
        Add<Animator>(guard);
        var wall = Obj("WallCheck", x + 0.5f, 1.5f, parent: guard);
        // PatrolContacts' fields are non-public: a check of 2 units from WallCheck against the
        // Walls mask, 128.
        Add<PatrolContacts>(guard, c => { Set(c, "wall", wall.transform); Set(c, "distance", 2f); Set(c, "whatIsWall", (LayerMask)(1 << Walls)); });
        var patrol = Add<PatrolGuard>(guard, p => p.speed = 100);
        var sight = Obj("Sight", x + 3, 1.5f, parent: guard);
        Box(sight, 5, 2, true);
        Obj("Exclamation", x, 3, "Exclamation", sight, false);
        var sign = Add<SpriteRenderer>(Obj("AlertSign", x, 3.5f, parent: sight), s => s.enabled = false);
        Add<PatrolCollide>(sight, c => { c.patrol = patrol; c.alertSign = sign; });
        var limits = Obj("LimitDetection", x + 0.5f, 1.5f, parent: guard);
        Box(limits, 0.2f, 1, true);
        Add<GuardLimitDetection>(limits);
    }

    static GameObject Zone(string name, float x, float width, string tag = "Untagged")
    {
        // Zones share the player's band, y 0.5 to 2.5, so only their x extent varies;
        // Zone("LimitL", 30, 0.5f) covers 29.75 to 30.25.
        var zone = Obj(name, x, 1.5f, tag);
        Box(zone, width, 2, true);
        return zone;
    }

    static void Intro()
    {
        Managers();
        var cinematic = Obj("Cinematic");
        // There is no player here, so this is the PlayerInput that Host's input commands reach,
        // with the Keyboard scheme.
        Add<PlayerInput>(cinematic, i => i.currentControlScheme = "Keyboard");
        Add<CinematicController>(cinematic);
        Add<Cinematic>(cinematic, c => c.Sounds = new[] { "CinematicMusic1", "CinematicMusic2", "Disc" });
        Add<PlaySoundOnActivated>(cinematic, p => p.Sound = "Disc");
        Add<SkipKinematic>(cinematic, s => { Set(s, "Pad", Obj("SkipPad", parent: cinematic)); Set(s, "Keyboard", Obj("SkipKeyboard", parent: cinematic)); });
        Add<GhostInteraction>(cinematic);
    }

    static void MainMenu()
    {
        Managers();
        Add<MenuManager>(Obj("Menu"));
        Add<StopSounds>(Obj("Music"));
    }

    static void LVL1()
    {
        var player = PlayerScene("outside", "Level1Background", "MainMenuBackground", true);
        Add<TutorialChanger>(player, t => { Set(t, "Pad", Obj("HintPad", 0, 4)); Set(t, "Keyboard", Obj("HintKeyboard", 0, 4)); });
        Floor(30, 0, 120);
        Floor(17, 5, 14);
        Key("KeyDoorA", 4);
        Add<CheckPoint>(Zone("CheckPoint", 6, 1));
        Door("DoorN", 9, "normalDoor");
        Door("DoorA", 13, "lockedDoor");
        var stairs = Obj("Stairs", 17, 1.5f);
        Box(stairs, 1, 2, true);
        // StairsTop at y 6.5 lets a player 2 high stand on the upper floor, whose top is at 5.5.
        Add<FloorStairs>(stairs, s => s.destination = Obj("StairsTop", 17, 6.5f));
        // PaintingB is built first so PaintingA can take it as its destination.
        var far = Painting("PaintingB", 26, "hidePicture");
        Painting("PaintingA", 21, "hidePicture", far);
        var paths = Obj("Paths", 23, 1.5f, "paintingPaths");
        Add<Tilemap>(paths);
        Add<TilemapRenderer>(paths, r => r.enabled = false);
        // The guard at 32 stands between the guardLimit zones at 30 and 44; the wall at 45.5 is on
        // the Walls layer that its mask 128 selects.
        Zone("LimitL", 30, 0.5f, "guardLimit");
        Guard("Guard", "GuardBoy", 32);
        Door("DoorG", 40, "normalDoor");
        Zone("LimitR", 44, 0.5f, "guardLimit");
        var wall = Obj("Wall", 45.5f, 2);
        wall.layer = Walls;
        Box(wall, 1, 3, true);
        SecurityCamera("CamS", 50, "staticCamera");
        SecurityCamera("CamD", 58, "doorCamera", Door("DoorC", 61, "normalDoor"));
        Add<AlertOn>(Zone("AlertZone", 66, 4));
        Painting("BossPainting", 72, "scenePicture");
        FollowCamera(player, 72);
        var inventory = Obj("InventoryHUD");
        // Three icons tagged InventoryIcon sit under InventoryHUD; IconInventory reads the
        // player's PlayerInventory.
        for (int i = 0; i < 3; i++) Add<Image>(Obj("Icon" + i, tag: "InventoryIcon", parent: inventory));
        Add<IconInventory>(inventory, h => { h.inventoryPlayer = player.GetComponent<PlayerInventory>(); h.baseSprite = Art("empty_slot"); });
    }

    static void LVL2()
    {
        // Stops Boss0Background, the music that BossLVL1 plays.
        var player = PlayerScene("outside", "Level2Background", "Boss0Background");
        Floor(10, 0, 60);
        SecurityCamera("CamM", 10, "animatedCamera");
        Painting("SecondBossPainting", 20, "secondBossPaint");
        Zone("LimitL", 26, 0.5f, "guardLimit");
        Guard("GuardGirl", "GuardGirl", 28);
        Zone("LimitR", 36, 0.5f, "guardLimit");
        FollowCamera(player, 20);
    }

    /// <summary>
    /// Confetti and ExitPainting are made inactive and handed to BossHealthManager; the returned
    /// manager gives the builders the boss object and its Animator.
    /// </summary>
    static BossHealthManager Boss(string name, string tag, float x, GameObject player, string exitTag)
    {
        var boss = Obj(name, x, 2.5f, tag);
        Box(boss, 2, 4, true);
        var anim = Add<Animator>(boss);
        var confetti = Add<ParticleSystem>(Obj("Confetti", x, 5, active: false));
        var exit = Painting("ExitPainting", 6, exitTag, active: false);
        var hurt = Add<ParticleSystem>(Obj("HurtParticles", x, 2.5f, parent: boss));
        return Add<BossHealthManager>(boss, h => { h.bossMaxHealth = 5; h.confeti = confetti; h.exitPainting = exit; h.player = player; h.anim = anim; h.hurtParticles = hurt; });
    }

    /// <summary>
    /// The bar's gradient runs from red at 0 to green at 1; halfway it gives RGBA(0.5, 0.5, 0, 1).
    /// </summary>
    static void BossHUD(BossHealthManager boss)
    {
        var hud = Obj("BossFightHUD");
        var playerBar = Obj("PlayerHealthBar", parent: hud);
        Add<Animator>(playerBar);
        var bossBar = Obj("BossHealthBar", parent: hud);
        var slider = Obj("BossSlider", parent: bossBar);
        Add<Image>(Obj("Fill", parent: slider));
        Add<BossFightHUD>(hud, h =>
        {
            h.bossHealth = boss;
            h.playerHealthBar = Add<PlayerHealthBar>(playerBar);
            h.bossHealthBar = Add<BossHealthBar>(bossBar, b =>
            {
                b._slider = Add<Slider>(slider);
                b.colorGradient = new Gradient { colorKeys = new[] { new GradientColorKey(new Color(1, 0, 0), 0), new GradientColorKey(new Color(0, 1, 0), 1) } };
            });
        });
    }

    /// <summary>
    /// The enemy shot template sits under Prefabs with no gravity, and its Hitbox child carries the
    /// enemyProjectile tag; a speed of 0 is used for the explosion.
    /// </summary>
    static GameObject Shot(string name, string tag, float speed)
    {
        var shot = Obj(name, tag: tag, parent: prefabs);
        var rb = Add<Rigidbody2D>(shot, r => r.gravityScale = 0);
        Box(shot, 1, 1, true);
        Add<enemyProjectile>(shot, e => { e.rb = rb; e.speed = speed; });
        Add<DamageTakenManager>(shot);
        Box(Obj(name + "Hitbox", tag: "enemyProjectile", parent: shot), 1, 1, true);
        return shot;
    }

    static Transform Point(string name, float x, float y, GameObject parent) => Obj(name, x, y, parent: parent).transform;

    static void BossLVL1()
    {
        var player = PlayerScene("fighting", "Boss0Background", "Level1Background");
        Floor(6, 0, 40);
        var boss = Boss("Scream", "BossScream", 12, player, "secondLevelPaint");
        Add<BossLVL1>(boss.gameObject, b => b.anim = boss.anim);
        var shots = Obj("ShotPoints", 11, 1.5f, parent: boss.gameObject);
        Add<ShotPoint>(shots, s =>
        {
            s.shotCooldown = 2;
            // ShotLow and ShotHigh sit at x 11, one left of the boss at 12, at y 1.5 and 2.2.
            s.shotPoint = new List<Transform> { Point("ShotLow", 11, 1.5f, shots), Point("ShotHigh", 11, 2.2f, shots) };
            s.Projectiles = new List<GameObject> { Shot("LittleScream", "littleScream", 10), Shot("BigScream", "bigScream", 10) };
        });
        BossHUD(boss);
    }

    static void BossLVL2()
    {
        var player = PlayerScene("fighting", "Boss1Background", "Level2Background");
        Floor(6, 0, 60);
        Add<Water>(Zone("Water", -8, 3));
        // ToList runs the Select at once, giving platforms at x 4 and 8 whose tops, on Tiles, sit
        // at y 2.8; platforms[0] is the one at 4.
        var platforms = new[] { 4f, 8f }.Select(x =>
        {
            var platform = Obj("Platform" + x, x, 3);
            Box(platform, 3, 1, true);
            Add<Animator>(platform);
            Add<MovingPlattform>(platform, m => m.player = player);
            var top = Obj("PlatformTop" + x, x, 2.8f, parent: platform);
            top.layer = Tiles;
            Box(top, 3, 0.5f, false);
            return platform;
        }).ToList();
        var barrier = Obj("Barrier", 11, 2.5f, "bossBarrier");
        // The barrier's solid collider starts disabled.
        Box(barrier, 0.5f, 5, false).enabled = false;
        Add<Barrier>(barrier, b => { b.particle = Add<ParticleSystem>(barrier); b.barrier = Add<Animator>(barrier); });
        var boss = Boss("Wanderer", "boss1", 14, player, "bossLVL2Exit");
        Add<BossLVL2>(boss.gameObject);
        var shots = Obj("ShotPoints", 13, 2, parent: boss.gameObject);
        var explosion = Shot("Explosion", "bulletExplosion", 0);
        Add<AlertSign>(Obj("ExplosionAlert", parent: explosion));
        Add<ShotPoint_BossLVL2>(shots, s =>
        {
            s.anim = boss.anim;
            s.shotCooldown = 1.5f;
            s.explosionCooldown = 2;
            s.AlertSign = Obj("BossAlert", 14, 5, parent: boss.gameObject);
            s.Projectiles = new List<GameObject> { Shot("BossBullet", "bulletBossLv1", 10) };
            s.Explosions = new List<GameObject> { explosion };
            // Four shot points, Shot0 to Shot3, at x 13 and y 1.5, 2.2, 1.2 and 2, in that order.
            s.shotPoint = new[] { 1.5f, 2.2f, 1.2f, 2f }.Select((y, i) => Point("Shot" + i, 13, y, shots)).ToList();
            // Blast0 and Blast1 are children of the platforms at 4 and 8, 0.5 above them; Blast2
            // hangs under ShotPoints, placed at x 1.
            s.plattformPoint = new List<Transform> { Point("Blast0", 4, 3.5f, platforms[0]), Point("Blast1", 8, 3.5f, platforms[1]), Point("Blast2", 1, 1.5f, shots) };
        });
        BossHUD(boss);
    }

    static void Death()
    {
        Managers();
        Add<DeathCanvas>(Obj("DeathMenu"));
        var attempts = Obj("Attempts");
        Add<Text>(attempts);
        Add<SetText>(attempts);
    }

    static void GameOver()
    {
        Managers();
        Add<MenuManager>(Obj("Menu"));
    }

    static void GG()
    {
        Managers();
        Add<MenuManager>(Obj("Menu"));
        // EndCanvas is made inactive and stored in CanvasEndEnabled's non-public field.
        Add<CanvasEndEnabled>(Obj("End"), c => Set(c, "EndCanvas", Obj("EndCanvas", active: false)));
    }
}
