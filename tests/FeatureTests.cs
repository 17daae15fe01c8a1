/*
 * End-to-end tests that each build a fresh Game harness and drive it with helpers such as Wait,
 * Play, Hop, HitSnake and typed Run commands. Each test then checks the scene, the saved JSON
 * files and the captured log. Game.GM, Game.Player and Game.Data are read statically as the state
 * of the current run, and each test scopes its Game with using so it is disposed when the test
 * ends. Tests that check loading pass the first game's folder to a second Game after a pause or
 * quit has written the files. Sound checks read SoundManager's private audio sources through Get.
 */
using System;
using System.IO;
using System.Linq;
using ChartboostSDK;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>
/// One short test for each thing the game does, each through the scene the start builds.
/// </summary>
public class FeatureTests
{
    /// <summary>
    /// Effects and Music fetch SoundManager's two private AudioSource fields by name, and the tests
    /// search their clipsPlayed lists by clip name.
    /// </summary>
    static AudioSource Effects => Get<AudioSource>(SoundManager.inst, "myAudioSource");
    static AudioSource Music => Get<AudioSource>(SoundManager.inst, "bgAudioSource");
    /// <summary>
    /// Forwards to Game.Get, which looks up a non-public field by its string name, so renaming that
    /// field breaks the lookup when the test runs, not when it compiles.
    /// </summary>
    static T Get<T>(object target, string field) => Game.Get<T>(target, field);

    [Fact]
    public void Start_WritesDefaultSaveFilesAndOpensTheMenu()
    {
        using var g = new Game();
        g.Wait(1f);
        // The default save starts with a level target of 25 and a checkpoint gap of 3. The exact
        // substring match also fixes the JSON key order and spacing.
        Assert.Contains("\"levelTargetPoint\":25,\"checkPointValue\":3", File.ReadAllText(g.DataFile));
        Assert.Contains("\"unloackPlayerTargetNo\":10", File.ReadAllText(g.CharacterFile));
        Assert.Equal(GameState.InMenu, Game.GM.gameState);
        Assert.True(g.Find("MainMenu").activeSelf);
        // Only Title sits at the origin, and every other panel is parked off screen at y -1200.
        Assert.Equal(Vector2.zero, ((RectTransform)g.Find("Title").transform).anchoredPosition);
        Assert.All(new[] { "TopBar", "Pause", "Shop", "Setting", "InApp", "AdsPanel" },
            p => Assert.Equal(new Vector2(0, -1200), ((RectTransform)g.Find(p).transform).anchoredPosition));
        Assert.Equal(Vector2.one, (Vector2)g.Find("PlayButton").transform.localScale);
        Assert.NotNull(g.Find("Background0").GetComponent<UnityEngine.UI.Image>().sprite);
        // Both sign-in and activation log lines must appear within the first second of start-up.
        Assert.Contains("Log: Gamecenter Login Successful", g.log);
        Assert.Contains("Log: FB: app activated", g.log);
    }

    [Fact]
    public void Play_TapHopsToThePointAndPunchesIt()
    {
        using var g = new Game();
        g.Play();
        Assert.Equal(GameState.InPlay, Game.GM.gameState);
        // The snake starts at (0, -3) on point 0 with point 1 as its target. LevelNumber runs one
        // ahead of the target's name, so target "1" gives 2.
        Assert.Equal(new Vector2(0, -3), (Vector2)Game.Player.transform.position);
        GameObject target = Game.Player.targetObj;
        Assert.Equal("1", target.name);
        Assert.Equal(2, Game.Player.LevelNumber);
        Assert.NotEmpty(Game.Under<SelectRotationType>(target));

        // One hop lands on the old target, raises CurLevel to 1, advances the target to "2" and
        // LevelNumber to 3, and fires OnPunche on the punched point.
        g.Hop();
        Assert.Equal(1, Game.Player.CurLevel);
        Assert.Equal("2", Game.Player.targetObj.name);
        Assert.Equal(3, Game.Player.LevelNumber);
        Assert.Equal((Vector2)target.transform.position, (Vector2)Game.Player.transform.position);
        Assert.Contains("OnPunche", target.GetComponent<Animator>().triggersSet);
        // A punched point keeps no ScaleUp component beneath it.
        Assert.Empty(Game.Under<ScaleUp>(target));
        // The save-point bar reads half full after the first hop, and the hop collects exactly one
        // diamond.
        Assert.Equal(0.5f, g.host.scene.savePointBar.value, 2);
        Assert.Equal(1, Game.Data.diamond);
        Assert.Contains(Effects.clipsPlayed, c => c.name == "tap");
        Assert.Contains(Effects.clipsPlayed, c => c.name == "diamondCollect");
        // Every ring on the new target must turn at least one unit in either direction, so no ring
        // is left standing still.
        Assert.All(Game.Under<RotationBehaviour>(Game.Player.targetObj), r => Assert.True(Math.Abs(r.rotationSpeed) >= 1));
    }

    [Fact]
    public void Difficulty_CheckpointsGapsBandsAndSpeed()
    {
        // Starting from a save at level 23 means the first points belong to the ring band, and
        // point 24 carries two rings.
        using var g = new Game(Game.Save(levelNo: 23));
        g.Play();
        Assert.Equal(2, Game.Under<SelectRotationType>(Game.Point("24")).Count());
        g.Hop();
        g.Hop();
        // Two hops reach the checkpoint. The gap grows from 3 to 5, and the level target moves
        // from 25 to 50.
        Assert.Equal(5, Game.Data.checkPointValue);
        Assert.Equal(50, Game.Data.levelTargetPoint);
        // Point 26 is enlarged to 1.6 and has no collider, while point 27 already carries a cross
        // snake because level 26 starts the next 25-level band.
        Assert.Equal(1.6f, Game.Point("26").transform.localScale.x);
        Assert.Empty(Game.Under<Collider2D>(Game.Point("26")));
        Assert.Single(Game.Under<CrossSnakeMovement>(Game.Point("27")));
        g.Hop();
        // The third hop saves level 26, and the next save point is 26 plus the grown gap of 5,
        // which is 31.
        Assert.Equal(26, Game.Data.levelNo);
        Assert.Equal(31, Game.GM.nextSavePoint);
        // The speed multiplier has stepped to 1.1 by level 26 and reaches 1.2 four hops later at
        // level 30.
        Assert.Equal(1.1f, Game.Data.speedMultiplier, 3);
        for (int i = 0; i < 4; i++) g.Hop();
        Assert.Equal(1.2f, Game.Data.speedMultiplier, 3);
    }

    [Fact]
    public void GameOver_HitCountsDownThenClearsTheRunAndSaves()
    {
        using var g = new Game();
        g.Wait(1f);
        g.Play();
        // The background sprite is recorded before the hit so the test can prove that game over
        // swaps it.
        Sprite background = g.Find("Background0").GetComponent<UnityEngine.UI.Image>().sprite;
        // A hit switches to InGameOver, plays the game-over clip, logs the level event, opens the
        // ads panel and starts the countdown at "5".
        g.HitSnake();
        Assert.Equal(GameState.InGameOver, Game.GM.gameState);
        Assert.Contains(Effects.clipsPlayed, c => c.name == "gameOver");
        Assert.Contains("Log: FB event: LevelCompleted LevelNumber=0", g.log);
        Assert.True(g.host.scene.adsPanel.activeSelf);
        Assert.Equal("5", g.Find("Timer").GetComponent<TextMeshProUGUI>().text);
        Assert.NotSame(background, g.Find("Background0").GetComponent<UnityEngine.UI.Image>().sprite);

        // Diamonds are changed only after the hit, so finding 7 in the file proves the save
        // happens when the countdown ends, not at the hit.
        Game.Data.diamond = 7;
        g.Wait(5f);
        Assert.False(g.host.scene.adsPanel.activeSelf);
        // After five seconds the snake is destroyed. It is compared with == so the engine's own
        // null comparison decides.
        Assert.True(Game.Player == null);
        // Ending the run also empties runTimeObject, which holds every spawned point.
        Assert.Equal(0, Game.GM.runTimeObject.transform.childCount);
        Assert.Contains("\"diamond\":7", File.ReadAllText(g.DataFile));
    }

    [Fact]
    public void Continue_RewardedVideoKeepsTheSnakeOnItsPoint()
    {
        using var g = new Game();
        g.Play();
        PlayerController snake = Game.Player;
        // The position of the point the snake stood on is recorded so the test can check that it
        // resumes exactly there.
        Vector2 standing = snake.prevObj.position;
        g.HitSnake();
        // Watching the rewarded video returns to InPlay with the same snake object, closes the
        // panel and resets isWatchReward.
        g.Run("watch", "wait 1");
        Assert.Equal(GameState.InPlay, Game.GM.gameState);
        Assert.Same(snake, Game.Player);
        Assert.False(g.host.scene.adsPanel.activeSelf);
        Assert.Equal(standing, (Vector2)snake.transform.position);
        Assert.False(Game.GM.isWatchReward);
        // The next hop still counts as level 1, so the continue does not advance or reset
        // CurLevel.
        g.Hop();
        Assert.Equal(1, snake.CurLevel);
    }

    [Fact]
    public void Restart_RebuildsThePointsFromTheCheckpoint()
    {
        using var g = new Game();
        g.Play();
        for (int i = 0; i < 3; i++) g.Hop();
        // The spacing between points 2 and 3 is recorded so the rebuilt layout can be compared
        // with it.
        Vector2 hop = Game.Point("3").transform.position - Game.Point("2").transform.position;
        // Restarting keeps CurLevel 3 and LevelNumber 5, and shifts the layout so that point 3
        // sits at the start position (0, -3).
        g.Run("state InRestart", "wait 1");
        Assert.Equal(GameState.InPlay, Game.GM.gameState);
        Assert.Equal(3, Game.Player.CurLevel);
        Assert.Equal(5, Game.Player.LevelNumber);
        GameObject standing = Game.Point("3"), previous = Game.Point("2");
        Assert.Equal(new Vector2(0, -3), (Vector2)standing.transform.position);
        Assert.Equal(hop, (Vector2)(standing.transform.position - previous.transform.position));
        // Point 3 keeps one child, while point 2 has a second child. The first of those is a link
        // line whose end lies at z -1, 0.8 units from the standing point.
        Assert.Equal(1, standing.transform.childCount);
        Assert.Equal(2, previous.transform.childCount);
        LineRenderer link = previous.transform.GetChild(0).GetComponent<LineRenderer>();
        Assert.Equal(-1f, link.GetPosition(1).z);
        Assert.Equal(0.8f, Vector3.Distance(link.GetPosition(1), standing.transform.position), 3);
        // The target after a restart is the point following the checkpoint, here "4".
        Assert.Equal("4", Game.Player.targetObj.name);
    }

    [Fact]
    public void Diamonds_UnlockASnakeAtTheTarget()
    {
        // Nine saved diamonds put the player one short of the first unlock target of 10.
        using var g = new Game(Game.Save(diamond: 9));
        g.Wait(1f);
        Assert.Equal("9", g.Find("DiamondCount").GetComponent<TextMeshProUGUI>().text);
        g.Play();
        g.Hop();
        // The hop's diamond reaches 10 exactly, and the counter text updates to match.
        Assert.Equal(10, Game.Data.diamond);
        Assert.Equal("10", g.Find("DiamondCount").GetComponent<TextMeshProUGUI>().text);
        // The interstitial may either be cached or already shown, so either outcome passes.
        Assert.True(Chartboost.hasInterstitial(CBLocation.Default) || g.log.Contains("Log: Chartboost: interstitial shown at Default"));
        // Reaching the target moves it up by 10 to 20, sets newUnlockSnakeNo to 1, and opens the
        // unlock popup naming "Blue" with its sound.
        Assert.Equal(20, Game.GM.DM.character_Info.unloackPlayerTargetNo);
        Assert.Equal(1, Game.GM.newUnlockSnakeNo);
        Assert.True(g.Find("PlayerUnlock").transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal("Blue", g.Find("Name").GetComponent<TextMeshProUGUI>().text);
        Assert.Contains(Effects.clipsPlayed, c => c.name == "popUpOpen");

        // A purchase unlocks the next snake. The pause that follows writes all three unlock flags
        // as true.
        Game.GM.Inapp_PlayerUnlock();
        Assert.Equal(2, Game.GM.newUnlockSnakeNo);
        g.Run("pause");
        Assert.Contains("\"isUnlocked\":[true,true,true]", File.ReadAllText(g.CharacterFile));
    }

    [Fact]
    public void Save_PauseAndQuitSaveAndALaterStartLoads()
    {
        using var g = new Game();
        // Pausing saves the diamond count and logs it as an event, and resuming lets play
        // continue.
        Game.Data.diamond = 4;
        g.Run("pause");
        Assert.Contains("\"diamond\":4", File.ReadAllText(g.DataFile));
        Assert.Contains("Log: FB event: DiamondCollectedInAGame diamondCount=4", g.log);
        g.Run("resume");
        Game.Data.levelNo = 6;
        Game.GM.Inapp_PlayerUnlock();
        // Quit writes the level and unlock changes, and the second Game reads them from the same
        // folder.
        g.Run("quit");
        using var again = new Game(folder: g.folder);
        Assert.Equal(6, Game.Data.levelNo);
        Assert.True(ViewController.inst.shopPopUp.playerName_Price.isUnlocked[1]);
        Assert.Equal(4, Game.Data.diamond);
        // The loaded level 6 plus the default gap of 3 gives the next save point of 9.
        Assert.Equal(9, Game.GM.nextSavePoint);
    }

    [Fact]
    public void Sound_MuteIsSavedAndRestored()
    {
        using var g = new Game();
        // Start-up plays the background music clip exactly once.
        Assert.Equal("bgSound", Music.clipsPlayed.Single().name);
        // Mute flags set before quit are saved. The reloaded game restores both, and music can
        // then be turned back on alone.
        g.Run("sound off", "music off", "quit");
        Assert.True(Effects.mute);
        using var again = new Game(folder: g.folder);
        Assert.True(Effects.mute);
        Assert.True(Music.mute);
        again.Run("music on");
        Assert.False(Music.mute);
    }

    [Fact]
    public void Leaderboard_PauseReportsTheLevelAndTheBoardShowsIt()
    {
        using var g = new Game(Game.Save(levelNo: 12));
        // Pausing reports the saved level as the score, and opening the board lists 12 among its
        // entries.
        g.Run("pause", "leaderboard");
        Assert.Contains("Log: Score Updated", g.log);
        Assert.Contains("Log: Leaderboard LEADERBOARD_ID_PLACEHOLDER:", g.log);
        Assert.Contains("Log:   12", g.log);
    }

    [Fact]
    public void Screens_SwitchWithTheirAnimations()
    {
        using var g = new Game();
        // Entering InSetting slides Setting to the origin, sends Title down to -1200 and starts
        // the settings icon turning.
        g.Run("wait 1", "state InSetting", "wait 0.5");
        Assert.Equal(Vector2.zero, ((RectTransform)g.Find("Setting").transform).anchoredPosition);
        Assert.Equal(new Vector2(0, -1200), ((RectTransform)g.Find("Title").transform).anchoredPosition);
        Assert.NotEqual(0f, g.Find("SettingIcon").transform.eulerAngles.z);

        CanvasGroup fade = g.Find("Fade").GetComponent<CanvasGroup>();
        // Leaving the menu fades in from below full alpha, swaps MainMenu for GamePlay, and after
        // 1.2 s reaches alpha 1 with the title letters grown past 1.1.
        g.Run("state InTapToPlay", "wait 0.1");
        Assert.True(fade.alpha < 1);
        Assert.False(g.Find("MainMenu").activeSelf);
        Assert.True(g.Find("GamePlay").activeSelf);
        g.Wait(1.2f);
        Assert.Equal(1f, fade.alpha);
        Assert.True(g.Find("Letter0").transform.localScale.x > 1.1f);

        ErrorPopUpMsgAnimate popUp = g.Find("ErrorPopUp").GetComponent<ErrorPopUpMsgAnimate>();
        // The error popup takes the message and slides to y -250 within 0.6 s, then slides back
        // out below -390 after about 2.5 s more.
        popUp.SetMsg_ShowPopUp("Not enough diamonds");
        g.Wait(0.6f);
        Assert.Equal("Not enough diamonds", g.Find("Text").GetComponent<TextMeshProUGUI>().text);
        Assert.Equal(new Vector2(0, -250), ((RectTransform)popUp.transform).anchoredPosition);
        g.Wait(2.5f);
        Assert.True(((RectTransform)popUp.transform).anchoredPosition.y < -390);
    }

    [Fact]
    public void RingPatterns_RotateAndShowTheirDirection()
    {
        using var g = new Game();
        g.Play();
        g.Wait(1f);
        // The target carries two rings with different RotationBehaviour subclasses, so the two
        // never share a pattern.
        var rings = Game.Under<SelectRotationType>(Game.Player.targetObj).ToList();
        Assert.Equal(2, rings.Count);
        Assert.NotEqual(rings[0].GetComponent<RotationBehaviour>().GetType(), rings[1].GetComponent<RotationBehaviour>().GetType());
        foreach (SelectRotationType ring in rings)
        {
            RotationBehaviour rotation = ring.GetComponent<RotationBehaviour>();
            Assert.NotEqual(0f, ring.transform.eulerAngles.z);
            SpriteRenderer body = ring.transform.GetChild(1).GetComponent<SpriteRenderer>();
            // Direction drives the ring's look. A speed of zero or more flips the body, and a
            // negative speed shows the body's first child and gives the shine a positive speed.
            Assert.Equal(rotation.rotationSpeed >= 0, body.flipX);
            Assert.Equal(rotation.rotationSpeed < 0, body.transform.GetChild(0).gameObject.activeSelf);
            // The body sprite's name ends in "0_0".
            Assert.EndsWith("0_0", body.sprite.name);
            float shineSpeed = Game.Get<float>(body.transform.GetChild(3).GetComponent<RingSnakeShaineEffect>(), "speed");
            Assert.Equal(rotation.rotationSpeed < 0, shineSpeed > 0);
        }
    }

    [Fact]
    public void CrossSnakes_TiltMoveAndFadeWhenPunched()
    {
        // A save at level 30 falls in the cross-snake band.
        using var g = new Game(Game.Save(levelNo: 30));
        g.Play();
        g.Hop();
        // After the hop, the punched point 31 no longer holds a cross snake.
        Assert.Empty(Game.Under<CrossSnakeMovement>(Game.Point("31")));
        GameObject target = Game.Player.targetObj;
        SetCrossSnakeDirection group = Game.Under<SetCrossSnakeDirection>(target).Single();
        // The cross-snake group is tilted to one of four diagonal angles, and its speed between
        // 1.5 and 2.5 is copied to the snake.
        Assert.Contains(Mathf.RoundToInt(group.transform.eulerAngles.z), new[] { 60, 120, 240, 300 });
        Assert.InRange(group.snakeSpeed, 1.5f, 2.5f);
        CrossSnakeMovement snake = Game.Under<CrossSnakeMovement>(target).Single();
        Assert.Equal(group.snakeSpeed, Game.Get<float>(snake, "snakeSpeed"));
        // The snake moves along its local y axis, so y changes within 0.2 s.
        float y = snake.transform.localPosition.y;
        g.Wait(0.2f);
        Assert.NotEqual(y, snake.transform.localPosition.y);
        // The snake's shine effect runs for 2 s, and its head sprite comes from the crossHead set.
        Assert.Equal(2f, Game.Get<float>(Game.Under<SnakeShaineEffect>(target).Single(), "duration"));
        Assert.StartsWith("crossHead", snake.GetComponent<CrossSnakeDesignSelection>().snakeSprite[0].sprite.name);
    }

    [Fact]
    public void Rotators_TurnBehindTheMenu()
    {
        using var g = new Game();
        // Three seconds let the menu rotators and Snake0 turn away from zero.
        g.Wait(3f);
        Assert.NotEqual(0f, g.Find("RotatingThing").transform.eulerAngles.z);
        Assert.NotEqual(0f, g.Find("RotationMovement").transform.eulerAngles.z);
        GameObject snake = g.Find("Snake0");
        Assert.NotEqual(0f, snake.transform.eulerAngles.z);
        Color body = snake.transform.GetChild(0).GetComponent<SpriteRenderer>().color;
        // A snake turning the negative way gets a body red channel of 185/255, and otherwise red
        // is 1.
        Assert.Equal(snake.GetComponent<SnakeBehaviour>().rotationSpeed < 0 ? 185 / 255f : 1f, body.r, 3);
    }

    [Fact]
    public void SpriteEffects_Animate()
    {
        using var g = new Game();
        g.Play();
        // The player's eyes start closed, and without a power-up no helmet is attached.
        SpriteRenderer eyes = Game.Under<EyesSpriteChangeAnimation>(Game.Player.gameObject).Single().GetComponent<SpriteRenderer>();
        Assert.Equal("eyeClose", eyes.sprite.name);
        Assert.Empty(Game.Under<HelmateAnimation>(Game.Player.gameObject));
        Transform tongue = Game.Under<TongueAnimation>(Game.Player.gameObject).Single().transform;
        var ringEyes = Game.Under<EyeBlink>(Game.Player.targetObj).ToList();
        Transform ringTongue = Game.Under<TongueRingSnakeAnimation>(Game.Player.targetObj).First().transform;
        // After 0.2 s at least one ring eye is mid-blink, scaled below 1.
        g.Wait(0.2f);
        Assert.Contains(ringEyes, e => e.transform.localScale.x < 1);
        // Disabled mid-blink, an eye still blinks back to its full size.
        ringEyes[0].gameObject.SetActive(false);
        ringEyes[0].gameObject.SetActive(true);
        float turn = 0, angle = 0;
        // Sixty-six frames of 1/60 s cover about 1.1 s. DeltaAngle measures each frame's turn
        // across the 0/360 wrap, and the largest turn is kept.
        for (int frame = 0; frame < 66; frame++)
        {
            g.Wait(1 / 60f);
            float now = ringTongue.localRotation.eulerAngles.z;
            turn = Math.Max(turn, Math.Abs(Mathf.DeltaAngle(angle, now)));
            angle = now;
        }
        Assert.Equal(1f, ringEyes[0].transform.localScale.x);
        // The ring snake's tongue swings smoothly from side to side, without snapping to the middle.
        Assert.InRange(turn, 1f, 5f);
        // By then the player's eyes are open again, and both tongues have moved up from their rest
        // positions.
        Assert.Equal("eyeOpen", eyes.sprite.name);
        Assert.True(tongue.localPosition.y > 0.108f);
        Assert.True(ringTongue.localPosition.y > 0);
        g.Wait(0.5f);
        // Half a second later the diamond icon is mid-pulse above scale 1 when it is disabled and
        // re-enabled.
        GameObject diamondIcon = g.Find("Diamond");
        Assert.True(diamondIcon.transform.localScale.x > 1);
        diamondIcon.SetActive(false);
        diamondIcon.SetActive(true);

        SetSpriteReference mask = Game.Under<SetSpriteReference>(Game.Player.targetObj).First();
        // SetSprite copies the renderer's current sprite onto the SpriteMask, so after the swap
        // both hold the same new sprite.
        mask.GetComponent<SpriteRenderer>().sprite = new Sprite();
        mask.SetSprite();
        Assert.Same(mask.GetComponent<SpriteRenderer>().sprite, mask.GetComponent<SpriteMask>().sprite);

        g.Hop();
        g.Hop();
        g.Hop(0.9f);
        // Point 3's save-point animation shows all five of its children after the third hop.
        GameObject savePoint = Game.Under<SavePointAnimation>(Game.Point("3")).Single().gameObject;
        Assert.All(Enumerable.Range(0, 5), i => Assert.True(savePoint.transform.GetChild(i).gameObject.activeSelf));
        // Disabled while grown (above), the diamond icon pulses from its own size again.
        Assert.Equal(1f, diamondIcon.transform.localScale.x);
    }

    [Fact]
    public void Helmet_FadesOutInTwoHalves()
    {
        using var g = new Game();
        g.Play();
        // Setting the Helmet power makes a fresh copy of the helmet prefab behave as the player's
        // helmet.
        PowerUpHandler.inst.currentPower = PowerUpName.Helmet;
        GameObject helmet = UnityEngine.Object.Instantiate(Game.Get<GameObject>(Game.GM, "playerSnake").transform.GetChild(0).gameObject);
        g.Wait(0.1f);
        // FadeOut moves the first half left and the second half right, and destroys the helmet
        // within about 0.6 s.
        helmet.GetComponent<HelmateAnimation>().FadeOut();
        g.Wait(0.3f);
        Assert.True(helmet.transform.GetChild(0).localPosition.x < 0);
        Assert.True(helmet.transform.GetChild(1).localPosition.x > 0);
        g.Wait(0.3f);
        Assert.True(helmet == null);
    }

    [Fact]
    public void Tools_RespondToSpaceAndC()
    {
        using var g = new Game();
        // Space raises the Tools object above y 0 and starts RotateMove scrolling its material's
        // texture offset.
        g.Run("key space", "wait 0.5");
        Assert.True(g.Find("Tools").transform.position.y > 0);
        Material line = Game.Get<Material>(g.Find("RotateMove").GetComponent<RotateMove>(), "material");
        Assert.NotEqual(0f, line.mainTextureOffset.x);
        // A second press restarts the one scroll, which keeps its speed.
        g.Run("key space", "wait 0.25");
        // The offset lies between -0.6 and -0.4 a quarter second after the second press.
        Assert.InRange(line.mainTextureOffset.x, -0.6f, -0.4f);
        // C saves Demo0.jpeg into the Screen folder, turns the spinner on y, and the Reporter has
        // logged the sign-in line.
        g.Run("key c", "wait 0.1");
        Assert.True(File.Exists(Path.Combine(g.folder, "Screen", "Demo0.jpeg")));
        Assert.NotEqual(0f, g.Find("Spinner").transform.eulerAngles.y);
        Assert.Contains("Log: SignIn..", g.Find("Reporter").GetComponent<Reporter>().logs);
    }

    [Fact]
    public void Benchmark03_SpawnsYellowLabels()
    {
        using var g = new Game();
        // Twelve "@" labels spawn at start-up, each at font size 96 with a full red channel.
        var labels = EngineLoop.objects.Select(o => o.GetComponent<TextMeshPro>()).Where(t => t != null && t.text == "@").ToList();
        Assert.Equal(12, labels.Count);
        Assert.All(labels, t => Assert.Equal(96, t.fontSize));
        Assert.All(labels, t => Assert.Equal(1f, t.color.r));
    }

    [Fact]
    public void SelectionMap_GivesTheSavedSnakeAndItsTrail()
    {
        using var g = new Game();
        // Setting snakeNumber before Play picks the player design, added as the last child, and
        // sets the trail's start colour to (1, 0.8, 0).
        Game.GM.snakeNumber = 2;
        g.Play();
        Assert.Equal("SnakeDesign2(Clone)", Game.Player.transform.GetChild(Game.Player.transform.childCount - 1).name);
        Assert.Equal(new Color(1, 0.8f, 0), Game.Player.GetComponent<TrailRenderer>().startColor);
    }
}
