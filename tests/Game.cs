/*
 * Sets up one game for a test: a save folder that is either supplied or a new temporary one, an
 * optional progress file seeded into it, a record of every engine log message, and a host that is
 * handed text commands. Tests drive play through Run and Wait or through the Play, Hop and
 * HitSnake sequences. They reach inside the game through the static shortcuts and the reflection
 * helpers. Dispose undoes the setup and resets the shared engine loop, so each game should be
 * disposed before the next one starts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One game started by the start's own host in a save folder, with its log kept.
/// </summary>
public sealed class Game : IDisposable
{
    public readonly string folder;
    public readonly GameHost host;
    public readonly List<string> log = new List<string>();
    readonly bool keepFolder;

    public Game(string gameData = null, string folder = null)
    {
        // Only a folder created here is deleted on Dispose; a folder passed in is left in place.
        keepFolder = folder != null;
        this.folder = folder ?? Path.Combine(Path.GetTempPath(), "snakehop-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(this.folder);
        if (gameData != null) File.WriteAllText(DataFile, gameData);
        // Subscribed before the host is created, so messages logged while it starts are kept too.
        Application.logMessageReceived += Keep;
        host = new GameHost(this.folder);
    }

    /// <summary>
    /// Each entry reads as the type followed by the message, such as "Error: text"; the stack
    /// argument is ignored.
    /// </summary>
    void Keep(string line, string stack, LogType type) => log.Add(type + ": " + line);

    public string DataFile => Path.Combine(folder, "gameData.json");
    public string CharacterFile => Path.Combine(folder, "gameCharacterData.json");
    public static GameManager GM => GameManager.inst;
    public static PlayerController Player => PlayerController.inst;
    public static Player_Info Data => GM.DM.data;

    /// <summary>A full saved progress file.</summary>
    public static string Save(int levelNo = 0, int diamond = 0, int playerNo = 0, float distance = 0) => string.Format(CultureInfo.InvariantCulture,
        "{{\"diamond\":{1},\"levelNo\":{0},\"playerNo\":{2},\"levelTargetPoint\":25,\"checkPointValue\":3,\"speedMultiplier\":1.1," +
        "\"prevLvlDistance\":{3},\"prevLvlDirection\":{{\"x\":0,\"y\":1,\"z\":0}},\"patternChangeLevelNo\":25,\"isSoundMute\":false,\"isMusicMute\":false}}",
        levelNo, diamond, playerNo, distance);

    public void Run(params string[] commands)
    {
        foreach (string c in commands) host.Run(c);
    }

    public void Wait(float seconds) => host.Wait(seconds);

    /// <summary>The menu's play button, then the tap that starts the run.</summary>
    public void Play() => Run("state InTapToPlay", "tap", "wait 0.1");

    /// <summary>Switches off every snake's collider, then hops to the target and waits for the diamond.</summary>
    public void Hop(float seconds = 2f)
    {
        foreach (EdgeCollider2D edge in Under<EdgeCollider2D>(GM.runTimeObject)) edge.enabled = false;
        Run("tap");
        Wait(seconds);
    }

    /// <summary>Closes every snake of the target point round it, then hops into them.</summary>
    public void HitSnake()
    {
        // A closed square running from -2 to 2 on both axes, in each collider's own space.
        foreach (EdgeCollider2D edge in Under<EdgeCollider2D>(Player.targetObj))
            edge.points = new[] { new Vector2(-2, -2), new Vector2(2, -2), new Vector2(2, 2), new Vector2(-2, 2), new Vector2(-2, -2) };
        Run("tap", "wait 1");
    }

    /// <summary>
    /// Searches depth first from the scene root: the first name match wins, and no match throws
    /// InvalidOperationException.
    /// </summary>
    public GameObject Find(string name) => Under<Transform>(host.scene.root).First(t => t.name == name).gameObject;

    /// <summary>
    /// Only the first T on each object is taken, with parents coming before their children and
    /// children in child order.
    /// </summary>
    public static IEnumerable<T> Under<T>(GameObject go) where T : Component
    {
        T own = go.GetComponent<T>();
        if (own != null) yield return own;
        for (int i = 0; i < go.transform.childCount; i++)
            foreach (T c in Under<T>(go.transform.GetChild(i).gameObject)) yield return c;
    }

    public static GameObject Point(string level) => Under<PunchedTarget>(GM.runTimeObject).Single(p => p.name == level).gameObject;

    public static T Get<T>(object target, string field) => (T)GameScene.Field(target, field).GetValue(target);

    public static void Set(object target, string field, object value) => GameScene.Field(target, field).SetValue(target, value);

    /// <summary>
    /// Only instance methods are searched; an overloaded name throws AmbiguousMatchException.
    /// </summary>
    public static object Call(object target, string method, params object[] args) =>
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args);

    public void Dispose()
    {
        Application.logMessageReceived -= Keep;
        EngineLoop.Reset();
        if (!keepFolder) Directory.Delete(folder, true);
    }
}
