using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: builds the game scene, then plays it at 60 frames a second with one typed command a
/// line, answering each with a status line. The game's own log lines go to standard error.
/// </summary>
public class GameHost
{
    public const float FrameTime = 1f / 60f;
    public readonly GameScene scene;
    public bool quit;

    public GameHost(string saveFolder)
    {
        scene = GameScene.Build(saveFolder);
        EngineLoop.RunFrame(FrameTime);
        // Unity sends this once as the application starts.
        EngineLoop.SendToAll("OnApplicationPause", false);
    }

    public static void Main(string[] args)
    {
        var host = new GameHost(args.Length > 0 ? args[0] : "save");
        Console.WriteLine(host.Status());
        string line;
        while (!host.quit && (line = Console.ReadLine()) != null)
            Console.WriteLine(host.Run(line));
        if (!host.quit) host.Run("quit");
    }

    public void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / FrameTime); i++) EngineLoop.RunFrame(FrameTime);
    }

    /// <summary>Carries out one command and returns the status line, or a short message when the command is not known.</summary>
    public string Run(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1] : null;
        switch (words.FirstOrDefault())
        {
            case "tap":
                EngineLoop.Touch();
                EngineLoop.RunFrame(FrameTime);
                break;
            case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                Wait(seconds);
                break;
            case "key" when Enum.TryParse(arg, true, out KeyCode key):
                EngineLoop.PressKey(key);
                EngineLoop.RunFrame(FrameTime);
                break;
            case "state" when Enum.TryParse(arg, out GameState state) && state != GameState.InPlay && state != GameState.InGameOver && state != GameState.None:
                SoundManager.inst.PlayBtnPress();
                // The menu's play and home buttons also change the screen.
                if (state == GameState.InTapToPlay) ViewController.inst.ChangeScreen(ScreenName.GamePlay, 0);
                if (state == GameState.InMenu) ViewController.inst.ChangeScreen(ScreenName.MainMenu, 0);
                GameManager.inst.gameState = state;
                break;
            case "watch" when scene.adsPanel.activeSelf:
                ChartBoostAdsManager.inst.ShowRewardedVideo();
                break;
            case "nothanks" when scene.adsPanel.activeSelf:
                scene.rewardAdsTimer.StopTimer(true);
                break;
            case "sound" when arg == "on" || arg == "off":
                SoundManager.inst.SoundMute(arg == "off");
                break;
            case "music" when arg == "on" || arg == "off":
                SoundManager.inst.MusicMute(arg == "off");
                break;
            case "leaderboard":
                scene.leaderboard.ShowLeaderBoard();
                break;
            case "pause":
                EngineLoop.SendToAll("OnApplicationPause", true);
                break;
            case "resume":
                EngineLoop.SendToAll("OnApplicationPause", false);
                break;
            case "quit":
                EngineLoop.SendToAll("OnApplicationQuit");
                quit = true;
                break;
            default:
                return "unknown command: " + line.Trim() + " (tap, wait S, key K, state NAME, watch, nothanks, sound on|off, music on|off, leaderboard, pause, resume, quit)";
        }
        return Status();
    }

    public string Status()
    {
        GameManager gm = GameManager.inst;
        PlayerController player = PlayerController.inst;
        bool playing = player != null;
        return string.Format(CultureInfo.InvariantCulture,
            "state={0} level={1} cur={2} saved={3} diamonds={4} speed={5:0.00} nextSave={6} bar={7:0.00} unlockAt={8}",
            gm.gameState, playing ? player.LevelNumber : gm.DM.data.levelNo, playing ? player.CurLevel : gm.DM.data.levelNo,
            gm.DM.data.levelNo, gm.DM.data.diamond, gm.DM.data.speedMultiplier, gm.nextSavePoint, scene.savePointBar.value,
            gm.DM.character_Info.unloackPlayerTargetNo);
    }
}
