using System.Linq;
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests : GameTest
{
    [Fact]
    public void LockedDoorOpensOnlyWithTheKeyNamedForIt()
    {
        Start("LVL1");
        var key = Find("KeyDoorA");
        // Doors match keys by name, not by object: renamed, the key stays in the inventory and the
        // door stays shut.
        key.name = "KeyDoorB";
        At(4);
        Interact();
        At(13);
        Interact();
        var door = Get<Animator>("DoorA");
        Assert.False(door.GetBool("isOpened"));
        Assert.Equal(new[] { key }, Get<PlayerInventory>("Player").inventory);
        key.name = "KeyDoorA";
        // Named right again, the same key opens the door and leaves the inventory.
        Interact();
        Assert.True(door.GetBool("isOpened") && Playing("OpenDoor"));
        Assert.Empty(Get<PlayerInventory>("Player").inventory);
        Assert.False(Get<BoxCollider2D>("DoorA").enabled);
    }

    [Fact]
    public void GuardTurnsAtClosedDoorsAndLimitsButNotAtOpenDoors()
    {
        Start("LVL1");
        Do("run 4");
        var guard = Find("Guard").transform;
        // With every door closed the guard has turned left by 4 s, between x 37 and 39.
        Assert.Equal(-1, guard.right.x);
        Assert.InRange(guard.position.x, 37, 39);
        Start("LVL1");
        guard = Find("Guard").transform;
        // With DoorG open the guard walks past it and turns only at the wall contact, further on
        // between x 40.5 and 43.2.
        Do("call DoorGTrigger OpenDoor", "run 5.3");
        Assert.Equal(1, guard.right.x);
        Assert.True(Get<PatrolContacts>("Guard").wallContact);
        Do("run 1");
        Assert.Equal(-1, guard.right.x);
        Assert.InRange(guard.position.x, 40.5f, 43.2f);
    }

    [Fact]
    public void GuardDoesNotSeeAPlayerHiddenInAPainting()
    {
        Start("LVL1");
        At(21);
        Interact("InteractPainting");
        // At then runs 0.1 s with the player already inside the painting.
        Do("call Player EnterPainting", "call Player EnterPaintingFinish");
        At(36);
        Assert.False(Anim.GetBool("isCaught") || Find("Exclamation").activeSelf || Playing("Guard_suspicion"));
        Assert.Equal(100, Get<PatrolGuard>("Guard").speed);
    }

    [Fact]
    public void GuardGirlHasHerOwnSuspicionSound()
    {
        Start("LVL2");
        At(31);
        Assert.True(Playing("Guard_Suspicion_Girl") && Anim.GetBool("isCaught"));
        Assert.False(Playing("Guard_suspicion"));
    }

    [Fact]
    public void CaughtPlayerCannotEnterAPainting()
    {
        Start("LVL1");
        // The player is caught at x 50 first and stays caught on the move to x 21.
        At(50);
        At(21);
        Interact("InteractPainting");
        Assert.False(Anim.GetBool("enteringPainting") || Playing("PlayerIn"));
    }

    [Fact]
    public void PortalsLeadOnThroughTheGame()
    {
        void Enter(string scene, string painting)
        {
            Start(scene);
            // The painting may start inactive, so it is turned on; levelPassed is cleared so the
            // checks show the portal sets it.
            Find(painting).SetActive(true);
            At(Find(painting).transform.position.x);
            GameManager.instance.levelPassed = false;
            Do("input InteractPainting", "run 0.1");
        }
        Enter("BossLVL1", "ExitPainting");
        Assert.Equal("LVL2", Scene);
        Assert.True(GameManager.instance.levelPassed);
        Assert.True(Get<Animator>("WandererObjective").GetBool("isShown"));
        Enter("LVL2", "SecondBossPainting");
        Assert.Equal("BossLVL2", Scene);
        Assert.Equal("LVL2", GameManager.instance.previousSceneName);
        Assert.True(GameManager.instance.levelPassed);
        Enter("BossLVL2", "ExitPainting");
        Assert.Equal("GG", Scene);
        Assert.False(Find("ObjectiveHUD").activeSelf);
    }

    [Fact]
    public void JumpOnlyOnTheGroundAndInAFight()
    {
        Start("LVL1");
        Do("input Jump");
        // Outside a fight the jump input is ignored.
        Assert.Equal(0, Get<Rigidbody2D>("Player").velocity.y);
        Assert.False(Anim.GetBool("isJumping"));
        Start("BossLVL1");
        // A second press 0.2 s into the jump does not restore the 7.5 take-off speed, so there is
        // no jump in mid-air.
        Do("input Jump", "run 0.2", "input Jump");
        Assert.True(Get<Rigidbody2D>("Player").velocity.y < 7);
    }

    [Fact]
    public void FightWalkIsFasterAndClampedToVelMax()
    {
        Start("BossLVL1");
        Do("input Movement 1 0", "run 0.2");
        // In a fight the walk speed is 3 with no step sound; lowering velMax caps it at 2.5.
        Assert.Equal(3, Get<Rigidbody2D>("Player").velocity.x);
        Assert.False(Playing("Step"));
        Do("set Player Movement.velMax 2.5", "run 0.1");
        Assert.Equal(2.5f, Get<Rigidbody2D>("Player").velocity.x);
    }

    [Fact]
    public void StaticAndAnimatedCamerasTurnOffForGood()
    {
        Start("LVL1");
        At(47);
        Interact();
        // Unlike the CamD switch, a second press does not turn these cameras back on.
        Interact();
        Assert.False(Find("CamSView").activeSelf || Get<BoxCollider2D>("CamSView").enabled);
        At(50);
        Assert.False(Anim.GetBool("isCaught"));
        Start("LVL2");
        At(7);
        Interact();
        Assert.False(Find("CamMView").activeSelf || Get<Animator>("CamM").enabled);
    }

    [Fact]
    public void LastAttemptIsGameOverWithTheCheckpointBackAtTheStart()
    {
        Start("BossLVL1");
        // On the last attempt death leads to GameOver, keeps the count at 1 and puts the
        // checkpoint back at the start.
        GameManager.instance.attemptsLeft = 1;
        GameManager.instance.checkPoint = new Vector3(6, 1.5f, 0);
        Do("call Player Die", "run 0.1");
        Assert.Equal("GameOver", Scene);
        Assert.Equal(GameManager.instance.playerStartingPosition, GameManager.instance.checkPoint);
        Assert.Equal(1, GameManager.instance.attemptsLeft);
        Assert.False(Find("ObjectiveHUD").activeSelf);
    }

    [Theory]
    [InlineData("BossLVL1", "BossLVL1")]
    [InlineData("BossLVL2", "BossLVL2")]
    [InlineData("LVL1", "Death")]
    public void RetryReloadsOnlyTheBossScene(string diedIn, string loaded)
    {
        // Retry reloads the scene only when the player died in a boss level; otherwise it stays on
        // Death.
        Start("Death");
        GameManager.instance.previousSceneName = diedIn;
        Do("call DeathMenu LoadBoss", "run 0.1");
        Assert.Equal(loaded, Scene);
    }

    // el jefe sale de Idle hacia el estado que marcan sus contadores
    static BossLVL2 Wanderer(bool attacking)
    {
        Start("BossLVL2");
        var boss = BossLVL2.Instance;
        // With no idle time left the boss leaves Idle at once; an attack counter of 4 leads to
        // Attacking, a defend counter of 7 to Defending.
        boss.currentIdleTime = 0;
        if (attacking) boss.currentAttackingTime = 4;
        else boss.currentDeffendingTime = 7;
        return boss;
    }

    [Fact]
    public void WandererAttacksThenGoesBackToIdle()
    {
        var boss = Wanderer(true);
        // At 2.7 s the boss is attacking; by 4.2 s it is idle again.
        Do("run 2.7");
        Assert.Equal(BossLVL2.State.Attacking, boss.state);
        Assert.True(Playing("BulletBoss1") && Get<Animator>("Wanderer").GetBool("Attack"));
        // Boss bullets are spawned as children of Shot0.
        Assert.Same(Find("Shot0").transform, Find("BossBullet(Clone)").transform.parent);
        Assert.False(Get<Animator>("Barrier").GetBool("On"));
        Do("run 1.5");
        Assert.Equal(BossLVL2.State.Idle, boss.state);
    }

    [Fact]
    public void WandererDefendsWithTheBarrierAndExplosions()
    {
        var boss = Wanderer(false);
        Do("run 0.1");
        Assert.Equal(BossLVL2.State.Defending, boss.state);
        Assert.True(Get<Animator>("Barrier").GetBool("On"));
        var alert = Find("ExplosionAlert");
        Do("run 1.1");
        // The alert is gone within 1.1 s, before the splash.
        Assert.True(alert == null);
        Do("run 1");
        Assert.True(Playing("Splash"));
        Do("run 5");
        Assert.Equal(BossLVL2.State.Idle, boss.state);
        // las explosiones siguen el contador: cada tercera en la segunda plataforma, cada cuarta en la tercera
        var blasts = Resources.FindObjectsOfTypeAll<enemyProjectile>().Where(p => p.CompareTag("bulletExplosion") && p.gameObject.activeInHierarchy);
        Assert.Equal(new[] { "Blast0", "Blast0", "Blast1", "Blast2" }, blasts.Select(p => p.transform.parent.name));
    }

    [Fact]
    public void WaterHurtsOnEntryThenEveryTwoSeconds()
    {
        Start("BossLVL2");
        At(-8);
        Assert.Equal(4, Health);
        // Entering costs one point, then one more about every 2 s: still 4 at 1.9 s, 3 at 2.2 s, 2
        // at 4.3 s.
        Do("run 1.8");
        Assert.Equal(4, Health);
        Do("run 0.3");
        Assert.Equal(3, Health);
        Do("run 1.8");
        Assert.Equal(3, Health);
        Do("run 0.3");
        Assert.Equal(2, Health);
    }

    [Fact]
    public void ShotsStopAtTheBarrierAndAtEnemyProjectiles()
    {
        Start("BossLVL2");
        // An enabled barrier collider stops the shot before it reaches the boss.
        Do("set Barrier BoxCollider2D.enabled true", "input Attack", "run 0.5");
        Assert.Equal(0, Shots());
        Assert.Equal(1, Get<BossHealthManager>("Wanderer").healthFraction);
        Start("BossLVL1");
        // A copy of LittleScream at x 4 sits in the shot's path and takes the hit.
        Object.Instantiate(Find("LittleScream"), new Vector3(4, 1.5f, 0), default);
        Do("input Attack", "run 0.3");
        Assert.Equal(0, Shots());
        Assert.Equal(1, Get<BossHealthManager>("Scream").healthFraction);
    }

    [Fact]
    public void CinematicEndLeadsToLVL1AndTheEndSceneShowsItsCanvas()
    {
        Start("Intro");
        Do("call Cinematic EndCinematic", "run 0.1");
        Assert.Equal("LVL1", Scene);
        Start("GG");
        Assert.True(Playing("FinalSong"));
        Assert.False(Find("EndCanvas").activeSelf);
        Do("set End CanvasEndEnabled.EndAviable true", "run 0.1");
        Assert.True(Find("EndCanvas").activeSelf);
    }

    [Fact]
    public void SecondManagersRemoveThemselvesAfterAReload()
    {
        Start("BossLVL1");
        // The managers are read before the reload so their identity can be compared after it.
        var managers = (GameManager.instance, AudioManager.Instance, SceneLoader.instance);
        var first = PlayerHealthManager.Instance;
        Do("call Player Die", "run 0.1", "call DeathMenu LoadBoss", "run 0.1");
        Assert.Equal("BossLVL1", Scene);
        Assert.Equal(managers, (GameManager.instance, AudioManager.Instance, SceneLoader.instance));
        Assert.Single(Resources.FindObjectsOfTypeAll<GameManager>());
        Assert.Single(Resources.FindObjectsOfTypeAll<AudioManager>());
        Assert.Single(Resources.FindObjectsOfTypeAll<SceneLoader>());
        // The old health manager is destroyed, and the reloaded Player's one takes its place.
        Assert.True(first == null);
        Assert.Same(Get<PlayerHealthManager>("Player"), PlayerHealthManager.Instance);
    }
}
