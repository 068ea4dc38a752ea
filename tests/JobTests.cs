using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
using Xunit;

// One test for each job of the game.
public class JobTests : GameTest
{
    [Fact]
    public void Walk()
    {
        Start("LVL1");
        Do("input Movement 1 0", "run 1");
        var body = Get<Rigidbody2D>("Player");
        // Walking speed outside fights is 2; one second of it puts the player about 2 units along,
        // hence 1.5 to 2.5.
        Assert.Equal(2, body.velocity.x);
        Assert.InRange(PlayerAt.x, 1.5f, 2.5f);
        Assert.True(Anim.GetBool("isMoving") && Get<ParticleSystem>("Dust").isPlaying && Playing("Step"));
        Do("input Movement -1 0", "run 0.1");
        Assert.Equal(-1, Player.transform.localScale.x);
        Do("input Movement 0 0", "run 0.1");
        Assert.Equal(0, body.velocity.x);
        Assert.False(Anim.GetBool("isMoving") || Playing("Step"));
    }

    [Fact]
    public void Jump()
    {
        Start("BossLVL1");
        Do("input Jump");
        // The jump velocity is already set by the input, before any time passes.
        Assert.Equal(7.5f, Get<Rigidbody2D>("Player").velocity.y);
        Assert.True(Anim.GetBool("isJumping"));
        Do("run 0.3");
        Assert.True(PlayerAt.y > 2.5f);
        // Two seconds bring the player back to the ground at y 1.5; isJumping is checked only
        // after finishJumping has been called.
        Do("run 2", "call Player finishJumping");
        Assert.Equal(1.5f, PlayerAt.y, 2);
        Assert.False(Anim.GetBool("isJumping"));
    }

    [Fact]
    public void Doors()
    {
        Start("LVL1");
        Do("input Movement 1 0", "run 5");
        // Five seconds at 2 units per second would reach about 10; stopping near 8 shows the
        // closed DoorN blocks the way.
        Assert.Equal(8, PlayerAt.x, 1);
        var door = Find("DoorN");
        Assert.Equal("door_highlight", door.GetComponent<SpriteRenderer>().sprite.name);
        Interact();
        Assert.True(door.GetComponent<Animator>().GetBool("isOpened") && Playing("OpenDoor"));
        // An open door turns off its collider, which lets the player get past x 10.
        Assert.False(door.GetComponent<BoxCollider2D>().enabled);
        Do("run 1", "input Movement 0 0");
        Assert.True(PlayerAt.x > 10);
        Interact();
        Assert.False(door.GetComponent<Animator>().GetBool("isOpened"));
        Assert.True(door.GetComponent<BoxCollider2D>().enabled && Playing("CloseDoor"));
        At(0);
        // The highlight shows only while the player is near; back at x 0 the plain sprite returns.
        Assert.Equal("door", door.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void KeysAndInventoryHUD()
    {
        Start("LVL1");
        At(4);
        Interact();
        var key = Find("KeyDoorA");
        // The inventory holds the key object itself, deactivated rather than destroyed.
        Assert.Equal(new[] { key }, Get<PlayerInventory>("Player").inventory);
        Assert.False(key.activeSelf);
        Assert.Equal("KeyDoorA_icon", Get<Image>("Icon0").sprite.name);
        Assert.Equal("empty_slot", Get<Image>("Icon1").sprite.name);
    }

    [Fact]
    public void Stairs()
    {
        Start("LVL1");
        At(17);
        Do("input GoUpstairs", "run 0.1");
        Assert.True(Anim.GetBool("enteringStairs"));
        Assert.Equal(new Vector3(17, 6.5f, 0), Player.destination);
        // The destination (17, 6.5) is fixed when the input is read; the stair steps then run in
        // this order and leave the player facing left.
        Do("call Player EnterStairs", "call Player EnterStairsFinish", "call Player ExitStairs", "run 0.5");
        Assert.Equal(17, PlayerAt.x);
        Assert.Equal(6.5f, PlayerAt.y, 2);
        Assert.Equal(-1, Player.transform.localScale.x);
        Assert.False(Anim.GetBool("enteringStairs"));
    }

    [Fact]
    public void HidingInPaintings()
    {
        Start("LVL1");
        At(21);
        Interact("InteractPainting");
        Assert.True(Anim.GetBool("enteringPainting") && Playing("PlayerIn"));
        Do("call Player EnterPainting", "call Player EnterPaintingFinish", "run 0.1");
        Assert.Equal("insidePicture", Player.playerStatus);
        // Inside a painting the Paths tilemap is shown and the player collider is a trigger;
        // leaving undoes both.
        Assert.True(Get<TilemapRenderer>("Paths").enabled && Get<BoxCollider2D>("Player").isTrigger);
        Interact("PictureTeleport");
        // PictureTeleport moves the player from the painting at x 21 to the one at x 26 and counts
        // the use on PaintingB.
        Assert.Equal(26, PlayerAt.x);
        Assert.Equal(1, Get<PictureInteraction>("PaintingB").interactCounter);
        Interact("InteractPainting");
        Assert.True(Playing("PlayerOut"));
        Do("call Player ExitPaintingStart", "call Player ExitPainting", "run 0.1");
        Assert.Equal("outside", Player.playerStatus);
        Assert.False(Get<TilemapRenderer>("Paths").enabled || Get<BoxCollider2D>("Player").isTrigger);
    }

    [Fact]
    public void PaintingPortal()
    {
        Start("LVL1");
        Assert.True(Find("LevelObjectives").activeInHierarchy);
        At(72);
        bool loaded = false;
        // The listener is added before the interaction, so the loaded event cannot be missed.
        SceneLoader.instance.loaded.AddListener(() => loaded = true);
        Interact("InteractPainting");
        // The scene has switched right after the press; the loaded event and the cleared
        // sceneIsLoaded come only after about a second.
        Assert.Equal("BossLVL1", Scene);
        Assert.Equal("LVL1", GameManager.instance.previousSceneName);
        Assert.Equal("fighting", Player.playerStatus);
        Assert.True(SceneLoader.instance.sceneIsLoaded);
        Assert.False(Find("LevelObjectives").activeInHierarchy);
        Do("run 1.1");
        Assert.True(loaded);
        Assert.False(SceneLoader.instance.sceneIsLoaded);
    }

    [Fact]
    public void GuardCatchesAVisiblePlayer()
    {
        Start("LVL1");
        At(36);
        var guard = Get<PatrolGuard>("Guard");
        Assert.True(Playing("Guard_suspicion") && Find("Exclamation").activeSelf && Get<SpriteRenderer>("AlertSign").enabled);
        Assert.True(Anim.GetBool("isCaught") && Anim.GetBool("caughtActivated"));
        // A guard that sees the player stops at speed 0 and goes back to 100 once the player is
        // out of sight.
        Assert.Equal(0, guard.speed);
        At(20);
        Assert.False(Find("Exclamation").activeSelf);
        Assert.Equal(100, guard.speed);
    }

    [Fact]
    public void SecurityCameraAndDoorSwitch()
    {
        Start("LVL1");
        At(58);
        Assert.True(Playing("Camera") && Anim.GetBool("isCaught"));
        // The level is restarted so the capture at x 58 does not carry into the switch check.
        Start("LVL1");
        At(55);
        // The switch toggles: one press turns the camera view off and opens DoorC, the next undoes
        // both.
        Interact();
        Assert.False(Find("CamDView").activeSelf || Get<BoxCollider2D>("CamDView").enabled);
        Assert.True(Get<Animator>("DoorC").GetBool("isOpened") && Playing("Switch"));
        Interact();
        Assert.True(Find("CamDView").activeSelf && Get<BoxCollider2D>("CamDView").enabled);
        Assert.False(Get<Animator>("DoorC").GetBool("isOpened"));
    }

    [Fact]
    public void CaughtAndBackToTheCheckpoint()
    {
        Start("LVL1");
        At(6);
        Assert.Equal(new Vector3(6, 1.5f, 0), GameManager.instance.checkPoint);
        At(50);
        // While caught, movement input leaves axisX at 0 and the body is kinematic.
        Do("call Player startHandsUp", "input Movement 1 0");
        Assert.Equal(0, Player.axisX.x);
        Assert.Equal(RigidbodyType2D.Kinematic, Get<Rigidbody2D>("Player").bodyType);
        Do("call Player finishHandsUp", "run 0.1");
        Assert.Equal(new Vector3(6, 1.5f, 0), PlayerAt);
        Assert.False(Anim.GetBool("isCaught") || Get<BoxCollider2D>("Player").isTrigger);
        // With sceneIsLoaded set, a position written to the player goes to savedTransform while
        // the player stays at the checkpoint; movement input still works.
        SceneLoader.instance.sceneIsLoaded = true;
        At(3);
        Assert.Equal(new Vector3(6, 1.5f, 0), PlayerAt);
        Assert.Equal(new Vector3(3, 1.5f, 0), Player.savedTransform);
        Do("input Movement 1 0");
        Assert.Equal(2, Player.axisX.x);
    }

    [Fact]
    public void CameraFollowsAndZoomsOnAlert()
    {
        Start("LVL1");
        Do("run 3");
        var camera = Find("MainCamera");
        Assert.InRange(camera.transform.position.x, 35, 37);
        Assert.InRange(camera.GetComponent<Camera>().orthographicSize, 7.5f, 8);
        At(66);
        Do("run 3");
        Assert.True(ZoomController.instance.onAlert);
        // Standing at x 66 raises the alert and zooms the camera in to size 2.5.
        Assert.Equal(2.5f, camera.GetComponent<Camera>().orthographicSize);
    }

    [Fact]
    public void Shooting()
    {
        Start("BossLVL1");
        // Facing left first makes the shot fly toward negative x at 50 units per second.
        Do("input Movement -1 0", "run 0.1", "input Movement 0 0", "input Attack", "run 0.1");
        var shot = Find("Bullet(Clone)");
        Assert.True(Playing("PlayerShot"));
        Do("input Attack", "run 0.1");
        // A second press 0.1 s later still leaves a single shot in flight.
        Assert.Equal(1, Shots());
        Assert.Equal(-50, shot.GetComponent<Rigidbody2D>().velocity.x);
        Do("run 1.7");
        // About 1.9 s after firing the shot is past x -80 and still exists; by 2.2 s it is
        // destroyed.
        Assert.True(shot != null && shot.transform.position.x < -80);
        Do("run 0.3");
        Assert.True(shot == null);
    }

    [Fact]
    public void ScreamBoss()
    {
        Start("BossLVL1");
        Do("run 2");
        Assert.Contains(Resources.FindObjectsOfTypeAll<enemyProjectile>(), p => p.gameObject.activeInHierarchy && p.rb.velocity.x == -p.speed);
        Do("run 1.5");
        Assert.Equal(4, Health);
        var scream = Find("Scream");
        Do("input Attack", "run 0.3");
        // One hit takes the boss to 0.8, and the fill's green channel follows the same fraction.
        Assert.Equal(0.8f, Get<Slider>("BossSlider").value);
        Assert.Equal(0.8f, Get<Image>("Fill").color.g, 3);
        Defeat(scream);
        Assert.Equal(1, GameManager.instance.bossKilledCounter);
        Assert.True(Playing("DeathB1") && !Playing("Boss0Background") && Find("Confetti").activeSelf && Find("ExitPainting").activeSelf);
        Assert.True(Get<Animator>("ScreamObjective").GetBool("isScreamDead") && Get<Animator>("Scream").GetBool("isDying"));
        // Host.Find throws ArgumentException for a missing object, so this checks the health bar
        // is gone.
        Assert.Throws<System.ArgumentException>(() => Find("BossHealthBar"));
        Do("input Attack", "run 0.3", "input Attack", "run 0.3");
        // Hits after death do not count the kill again.
        Assert.Equal(1, GameManager.instance.bossKilledCounter);
        Do("call Scream startScreamDeath", "call Scream finishScreamDeath", "run 0.1");
        Assert.True(scream == null);
    }

    [Fact]
    public void WandererBoss()
    {
        Start("BossLVL2");
        Assert.False(Playing("Boss0Background"));
        Assert.Equal(BossLVL2.State.Idle, BossLVL2.Instance.state);
        Do("run 3");
        Assert.NotEqual(BossLVL2.State.Idle, BossLVL2.Instance.state);
        At(4, 4.1f);
        var platform = Find("Platform4");
        // Standing on a platform parents the player to it, so moving the platform to x 5 carries
        // the player along.
        Assert.Same(platform.transform, Player.transform.parent);
        Do("set Platform4 Transform.position 5,3,0");
        Assert.Equal(5, PlayerAt.x);
        At(0);
        Defeat(Find("Wanderer"));
        Assert.True(Playing("DeathB2") && Find("ExitPainting").activeSelf);
        Assert.True(Get<Animator>("WandererObjective").GetBool("isWandererDead"));
        Assert.False(platform.GetComponent<Animator>().enabled);
    }

    [Fact]
    public void PlayerHealthAndDeath()
    {
        Start("BossLVL2");
        // x -8 is in the water that hurts the player.
        At(-8);
        Assert.Equal(4, Health);
        Assert.True(Playing("PlayerHurt") && Find("Impact").activeSelf);
        Assert.Equal(4, Get<Animator>("PlayerHealthBar").GetInteger("CurrentHP"));
        Do("run 0.6");
        Assert.False(Find("Impact").activeSelf);
        // Bounded at 40 steps of 0.5 s, 20 s in all, until health reaches 0.
        for (int i = 0; i < 40 && Health > 0; i++) Do("run 0.5");
        Assert.True(Playing("RobDeath") && Anim.GetBool("isDead"));
        Do("call Player StartDeath", "call Player Die", "run 0.1");
        Assert.Equal("Death", Scene);
        // Dying costs an attempt and records the scene for a retry.
        Assert.Equal(2, GameManager.instance.attemptsLeft);
        Assert.Equal("BossLVL2", GameManager.instance.previousSceneName);
    }

    [Fact]
    public void MenusAndDeathScreen()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Start("MainMenu");
        Do("call Menu PlayHudSound", "call Menu LoadScene LVL1", "run 0.1");
        Assert.Equal("LVL1", Scene);
        Assert.True(Playing("MainMenuButton") && Find("ObjectiveHUD").activeSelf);
        Do("call Player Die", "run 0.1");
        Assert.Equal("x2", Get<Text>("Attempts").text);
        Do("call DeathMenu LoadScene MainMenu", "run 0.1");
        Assert.Equal("MainMenu", Scene);
        Assert.False(Find("ObjectiveHUD").activeSelf);
        Do("call Menu ApplicationQuit");
        Assert.True(quit);
    }

    [Fact]
    public void Pause()
    {
        Start("LVL1");
        Do("input Pause", "run 0.1");
        Assert.True(Find("PauseCanvas").activeSelf);
        Assert.Equal(0, Time.timeScale);
        var events = Get<EventSystem>("EventSystem");
        Assert.Same(Find("ContinueButton"), events.firstSelectedGameObject);
        Do("call ContinueButton StopPause", "run 0.1");
        Assert.False(Find("PauseCanvas").activeSelf || Cursor.visible);
        Assert.Equal(1, Time.timeScale);
        Do("set Player PlayerHealthManager.playerCurrentHealth 0", "run 0.1");
        // Health at 0 moves the selection to DieButton.
        Assert.Same(Find("DieButton"), events.firstSelectedGameObject);
    }

    [Fact]
    public void AudioAndVolume()
    {
        Start("Intro");
        Do("set Cinematic Cinematic.playSound1 true", "run 0.1", "set Cinematic Cinematic.playSound1 false", "call Cinematic EndIntro", "run 0.1");
        Assert.Equal("MainMenu", Scene);
        Assert.False(Playing("CinematicMusic1"));
        Assert.True(Playing("MainMenuBackground"));
        Do("set VolumeSlider Slider.value 0.25", "run 0.1");
        // The slider sets every sound source's volume, and its value survives the scene load.
        Assert.All(AudioManager.Instance.sounds, s => Assert.Equal(0.25f, s.source.volume));
        Do("call Menu LoadScene LVL1", "run 0.1");
        Assert.True(Playing("Level1Background"));
        Assert.False(Playing("MainMenuBackground"));
        Assert.Equal(0.25f, Get<UnityEngine.UI.Slider>("VolumeSlider").value);
    }

    [Fact]
    public void CinematicAndControlHints()
    {
        Start("Intro");
        Do("set Cinematic Cinematic.playSound2 true", "set Cinematic PlaySoundOnActivated.instantiate true", "run 0.1");
        Assert.True(Playing("CinematicMusic2") && Playing("Disc"));
        Do("set Cinematic Cinematic.playSound2 false", "set Cinematic Cinematic.stopSound2 true", "run 0.1");
        Assert.False(Playing("CinematicMusic2"));
        Do("scheme Pad", "run 0.1");
        Assert.True(Find("SkipPad").activeSelf);
        Assert.False(Find("SkipKeyboard").activeSelf);
        Do("input Skip", "run 0.1");
        Assert.Equal("LVL1", Scene);
        Assert.False(Playing("Disc"));
        // Both the Pad and Gamepad schemes show the pad hints, not the keyboard ones.
        Do("scheme Gamepad", "run 0.1");
        Assert.True(Find("HintPad").activeSelf);
        Assert.False(Find("HintKeyboard").activeSelf);
    }
}
