using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a scene of the example as the game loads it and plays it through the host's commands.
public abstract class GameTest
{
    /// <summary>
    /// A 0.1 s run after loading lets the scene step before any check.
    /// </summary>
    protected static void Start(string scene)
    {
        Host.Start(scene);
        Engine.Run(0.1f);
    }

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands) Host.Execute(command);
    }

    /// <summary>
    /// Press, 0.1 s of play, then release, so each call is one whole press.
    /// </summary>
    protected static void Interact(string action = "Interact") => Do("input " + action, "run 0.1", $"input {action} release");

    /// <summary>
    /// y defaults to 1.5, the ground height the tests expect; the 0.1 s run lets the new position
    /// take effect before the caller checks.
    /// </summary>
    protected static void At(float x, float y = 1.5f)
    {
        Find("Player").transform.position = new Vector3(x, y, 0);
        Engine.Run(0.1f);
    }

    // los disparos que se cruzan con los del jefe se pierden: se dispara hasta que cae
    protected static void Defeat(GameObject boss)
    {
        // Bounded at 30 tries of 0.3 s, about 9 s, so a boss that never falls still ends the loop.
        for (int i = 0; i < 30 && boss.GetComponent<BossHealthManager>().healthFraction > 0; i++) Do("input Attack", "run 0.3");
    }

    protected static GameObject Find(string name) => Host.Find(name);
    protected static T Get<T>(string name) => Find(name).GetComponent<T>();
    protected static Movement Player => Movement.instance;
    protected static Vector3 PlayerAt => Player.transform.position;
    protected static Animator Anim => Player.anim;
    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static int Health => PlayerHealthManager.Instance.playerCurrentHealth;
    /// <summary>
    /// FindObjectsOfTypeAll also returns inactive objects, so only active ones are counted.
    /// </summary>
    protected static int Shots() => Resources.FindObjectsOfTypeAll<Projectile>().Count(p => p.gameObject.activeInHierarchy);
    /// <summary>
    /// First throws on an unknown name, so a misspelt sound fails the test instead of reading as
    /// silent.
    /// </summary>
    protected static bool Playing(string sound) => AudioManager.Instance.sounds.First(s => s.name == sound).source.isPlaying;
}
