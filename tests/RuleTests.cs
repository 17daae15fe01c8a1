/*
 * Narrower tests that check single rules directly. They call private methods and set or read
 * private fields by name through Game.Call, Game.Set and Game.Get, so the spawner, checkpoint
 * handler, unlock checker and rotation data can be checked at chosen levels without playing up to
 * them. Most tests still build a Game because these components read Game.Player and Game.Data,
 * while the SelectRotation and Curver tests need no scene. Random choices are drawn 100 or 200
 * times and compared as sets of distinct results.
 */
using System.IO;
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the game's features rest on.
/// </summary>
public class RuleTests
{
    /// <summary>
    /// Returns the one component of type T under the parent of the game manager's object, and
    /// Single throws if there is none or more than one.
    /// </summary>
    static T Find<T>() where T : Component => Game.Under<T>(Game.GM.transform.parent.gameObject).Single();

    [Fact]
    public void FirstUnlockTarget_IsTheNextMultipleOfThePatternAtOrAboveTheDiamonds()
    {
        // With 23 diamonds the first target is 30 and with 20 it stays 20, but with no diamonds it
        // is 10 rather than 0.
        using (new Game(Game.Save(diamond: 23))) Assert.Equal(30, Game.GM.DM.character_Info.unloackPlayerTargetNo);
        using (new Game(Game.Save(diamond: 20))) Assert.Equal(20, Game.GM.DM.character_Info.unloackPlayerTargetNo);
        using (new Game()) Assert.Equal(10, Game.GM.DM.character_Info.unloackPlayerTargetNo);
    }

    [Fact]
    public void LevelBands_AlternateRingsAndCrossSnakesEvery25Levels()
    {
        using var g = new Game();
        g.Play();
        ObstacleSpowner spawner = Find<ObstacleSpowner>();
        // Levels alternate in 25-level bands: up to 25 two rings, 26 to 50 cross snakes, then
        // rings to 75, cross to 100, rings from 101 and cross again at 126.
        foreach (var (level, cross) in new[] { (25, false), (26, true), (75, false), (100, true), (101, false), (126, true) })
        {
            // LevelNumber is set before each call because it alone chooses the band for the empty
            // point.
            Game.Player.LevelNumber = level;
            var point = new GameObject(level.ToString());
            Game.Call(spawner, "createNumberOfSnake", 0, point);
            Assert.Equal(cross, Game.Under<SetCrossSnakeDirection>(point).Any());
            Assert.Equal(cross ? 0 : 2, Game.Under<SelectRotationType>(point).Count());
        }
    }

    [Fact]
    public void CrossPattern_SingleThenEasyPairThenAnyByLevel()
    {
        using var g = new Game();
        ObstacleSpowner spawner = Find<ObstacleSpowner>();
        int Pattern(int level) => (int)Game.Call(spawner, "SelectRequiredPattern", level);
        // Level 50 and below gives pattern 0 and levels 51 to 100 give 1. At 150 both 0 and 1
        // appear, and from 151 all three appear.
        Assert.Equal(0, Pattern(50));
        Assert.Equal(1, Pattern(51));
        Assert.Equal(1, Pattern(100));
        var mid = Enumerable.Range(0, 100).Select(_ => Pattern(150)).Distinct().OrderBy(p => p);
        var high = Enumerable.Range(0, 100).Select(_ => Pattern(151)).Distinct().OrderBy(p => p);
        Assert.Equal(new[] { 0, 1 }, mid);
        Assert.Equal(new[] { 0, 1, 2 }, high);
    }

    [Fact]
    public void SpeedSteps_RoundUpFromTheSavedLevelAndHalveAbove120()
    {
        using var g = new Game(Game.Save(levelNo: 23));
        g.Play();
        ObstacleSpowner spawner = Find<ObstacleSpowner>();
        // The saved level 23 puts the first speed step at 30.
        Assert.Equal(30f, Game.Get<float>(spawner, "NextChangeSpeed"));
        Game.Player.CurLevel = 29;
        Game.Call(spawner, "SpeedChecker");
        Assert.Equal(1.1f, Game.Data.speedMultiplier, 4);
        // Reaching CurLevel 30 adds 0.1, giving 1.2, and moves the next step to 40.
        Game.Player.CurLevel = 30;
        Game.Call(spawner, "SpeedChecker");
        Assert.Equal(1.2f, Game.Data.speedMultiplier, 4);
        Assert.Equal(40f, Game.Get<float>(spawner, "NextChangeSpeed"));

        // A stale step of 1 is recomputed from the saved level, and 30 gives 40, so a level
        // already on a multiple of 10 moves to the next one.
        Game.Set(spawner, "NextChangeSpeed", 1f);
        Game.Data.levelNo = 30;
        Game.Player.CurLevel = 0;
        Game.Call(spawner, "SpeedChecker");
        Assert.Equal(40f, Game.Get<float>(spawner, "NextChangeSpeed"));

        // At CurLevel 51 the next step becomes 75, and a saved level of 80 gives 90.
        Game.Player.CurLevel = 51;
        Game.Call(spawner, "SpeedChecker");
        Assert.Equal(75f, Game.Get<float>(spawner, "NextChangeSpeed"));

        Game.Set(spawner, "NextChangeSpeed", 1f);
        Game.Data.levelNo = 80;
        Game.Player.CurLevel = 80;
        Game.Call(spawner, "SpeedChecker");
        Assert.Equal(90f, Game.Get<float>(spawner, "NextChangeSpeed"));

        // At level 130 the step is only 0.05, so 1.2 becomes 1.25.
        Game.Set(spawner, "NextChangeSpeed", 130f);
        Game.Player.CurLevel = 130;
        Game.Call(spawner, "SpeedChecker");
        Assert.Equal(1.25f, Game.Data.speedMultiplier, 4);
    }

    [Fact]
    public void Checkpoints_GapGrowsUpToNineAndReachingOneSavesIt()
    {
        using var g = new Game();
        g.Play();
        SavePointHandler handler = Find<SavePointHandler>();
        // At the target, the gap 7 grows to 9 and the target moves by 25 to 30. levelNo stays 0
        // because the save point has not been reached.
        Game.Data.levelTargetPoint = 5;
        Game.Data.checkPointValue = 7;
        Game.Player.CurLevel = 5;
        handler.NextCheckPoint();
        Assert.Equal(9, Game.Data.checkPointValue);
        Assert.Equal(30, Game.Data.levelTargetPoint);
        Assert.Equal(0, Game.Data.levelNo);

        Game.Data.levelTargetPoint = 5;
        // A second call leaves the gap at 9, which is the cap.
        handler.NextCheckPoint();
        Assert.Equal(9, Game.Data.checkPointValue);

        // Reaching the save point stores level 5, and the next save point becomes 5 + 9 = 14.
        Game.GM.nextSavePoint = 5;
        handler.NextCheckPoint();
        Assert.Equal(5, Game.Data.levelNo);
        Assert.Equal(14, Game.GM.nextSavePoint);
    }

    [Fact]
    public void Unlock_OnlyOnAnExactMatchAndNotOnceAllAreOwned()
    {
        using var g = new Game();
        PlayerName_Price shop = ViewController.inst.shopPopUp.playerName_Price;
        // Eleven diamonds miss the target of 10, because only an exact match unlocks.
        Game.Data.diamond = 11;
        Game.GM.PlayeUnlockedChecker();
        Assert.Equal(10, Game.GM.DM.character_Info.unloackPlayerTargetNo);
        Assert.False(shop.isUnlocked[1]);

        Game.Data.diamond = 10;
        Game.GM.PlayeUnlockedChecker();
        Assert.Equal(20, Game.GM.DM.character_Info.unloackPlayerTargetNo);
        Assert.True(shop.isUnlocked[1]);

        // Once all three snakes are owned, a match at 20 no longer moves the target.
        shop.isUnlocked[2] = true;
        Game.Data.diamond = 20;
        Game.GM.PlayeUnlockedChecker();
        Assert.Equal(20, Game.GM.DM.character_Info.unloackPlayerTargetNo);
    }

    [Fact]
    public void EnemySkins_WidenBy10LevelsAndNeverRepeatAbove40()
    {
        using var g = new Game();
        g.Play();
        SetSnakeSpriteAndColor skins = Game.Under<SetSnakeSpriteAndColor>(Game.Player.targetObj).First();
        // Level 10 allows one enemy design, and each further 10 levels allows one more, up to four
        // at level 40.
        foreach (var (level, designs) in new[] { (10, 1), (20, 2), (30, 3), (40, 4) })
        {
            Game.Player.LevelNumber = level;
            Assert.Equal(designs, Enumerable.Range(0, 200).Select(_ => skins.GetIndex()).Distinct().Count());
        }
        // Above 40 all four designs appear, and no draw repeats the one before it.
        Game.Player.LevelNumber = 41;
        int[] draws = Enumerable.Range(0, 200).Select(_ => skins.GetIndex()).ToArray();
        Assert.All(draws.Zip(draws.Skip(1)), pair => Assert.NotEqual(pair.First, pair.Second));
        Assert.Equal(4, draws.Distinct().Count());
    }

    [Fact]
    public void SelectRotation_CountsCyclesEachWayAndStepsThroughTheSpeedList()
    {
        var turns = ScriptableObject.CreateInstance<SelectRotation>();
        Game.Set(turns, "rotationSpeed", 2f);
        Game.Set(turns, "isDirectionChangeable", true);
        Game.Set(turns, "startWithClockwise", true);
        Game.Set(turns, "rotationCountClockwise", 2);
        Game.Set(turns, "rotationCountAntiClockwise", 1);
        turns.ObjectOnEnable();
        // Two clockwise turns then one anticlockwise turn repeat. Clockwise shows as -2 and
        // anticlockwise as +2.
        Assert.Equal(new float[] { -2, -2, 2, -2, -2, 2 }, Enumerable.Range(0, 6).Select(_ =>
        {
            turns.RotationHandler();
            return turns.rotationSpeed;
        }));

        var speeds = ScriptableObject.CreateInstance<SelectRotation>();
        Game.Set(speeds, "isSpeedChangeable", true);
        Game.Set(speeds, "speed", new System.Collections.Generic.List<float> { 1, 2, 3 });
        // With a speed list, each call takes the next entry and wraps from 3 back to 1.
        Assert.Equal(new float[] { 1, 2, 3, 1, 2, 3, 1 }, Enumerable.Range(0, 7).Select(_ =>
        {
            speeds.RotationHandler();
            return speeds.rotationSpeed;
        }));
    }

    [Fact]
    public void SmoothCurve_StartsAndEndsOnTheEndPoints()
    {
        Vector3[] points = { new Vector3(0, 0, 0), new Vector3(2, 4, 0), new Vector3(4, 0, 0) };
        Vector3[] curve = Curver.MakeSmoothCurve(points, 10);
        // Three points at smoothness 10 give 30 curve points, and the first and last equal the end
        // points.
        Assert.Equal(30, curve.Length);
        Assert.Equal(points[0], curve[0]);
        Assert.Equal(points[2], curve[29]);
        // A smoothness below 1 still yields one point per input point.
        Assert.Equal(3, Curver.MakeSmoothCurve(points, 0.5f).Length);
    }

    [Fact]
    public void PunchedPoints_AreRemovedFiveLevelsBehind()
    {
        using var g = new Game();
        g.Play();
        for (int i = 0; i < 4; i++) g.Hop(0.8f);
        // After four hops point 0 remains. The fifth hop removes it while point 1 stays, so
        // punched points go five levels behind the snake.
        Assert.Single(Game.Under<PunchedTarget>(Game.GM.runTimeObject), p => p.name == "0");
        g.Hop(0.8f);
        Assert.DoesNotContain(Game.Under<PunchedTarget>(Game.GM.runTimeObject), p => p.name == "0");
        Assert.Single(Game.Under<PunchedTarget>(Game.GM.runTimeObject), p => p.name == "1");
    }

    [Fact]
    public void NoThanks_ClearsTheRunAtOnce()
    {
        using var g = new Game();
        g.Play();
        g.HitSnake();
        Game.Data.diamond = 3;
        // "No thanks" closes the panel and clears the run within half a second, saving the
        // diamonds and staying in InGameOver.
        g.Run("nothanks", "wait 0.5");
        Assert.Equal(GameState.InGameOver, Game.GM.gameState);
        Assert.False(g.host.scene.adsPanel.activeSelf);
        Assert.Equal(0, Game.GM.runTimeObject.transform.childCount);
        Assert.Contains("\"diamond\":3", File.ReadAllText(g.DataFile));
    }

    [Fact]
    public void Interstitials_AlternateCacheAndShowUnlessAdsAreRemoved()
    {
        using var g = new Game();
        // With ads removed, two calls leave the cache state unchanged and show nothing.
        Game.GM.DM.character_Info.RemoveAds = true;
        bool cached = Chartboost.hasInterstitial(CBLocation.Default);
        ChartBoostAdsManager.inst.InterstitialAdsConfigure();
        ChartBoostAdsManager.inst.InterstitialAdsConfigure();
        Assert.Equal(cached, Chartboost.hasInterstitial(CBLocation.Default));
        Assert.DoesNotContain("Log: Chartboost: interstitial shown at Default", g.log);

        Game.GM.DM.character_Info.RemoveAds = false;
        // Without that flag, one call caches and the next shows, so the second of two calls logs
        // the interstitial.
        ChartBoostAdsManager.inst.InterstitialAdsConfigure();
        ChartBoostAdsManager.inst.InterstitialAdsConfigure();
        Assert.Contains("Log: Chartboost: interstitial shown at Default", g.log);
    }

    [Fact]
    public void TypedCommands_UnknownOrMissingNumberChangeNothing()
    {
        using var g = new Game();
        string status = g.host.Status();
        // Unknown words, a missing or non-numeric wait, a bad sound value, and "state InPlay" or
        // "watch" in the menu are all rejected and leave Status unchanged.
        foreach (string command in new[] { "jump", "wait", "wait soon", "state InPlay", "sound loud", "watch" })
            Assert.StartsWith("unknown command", g.host.Run(command));
        Assert.Equal(status, g.host.Status());
    }
}
