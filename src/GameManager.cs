/*
 * Drives the game's state machine. Assigning gameState hides and forgets the current UI
 * animations, runs the entry step for the new state, then raises OnPlayAnimation. Entering InPlay
 * spawns the player snake under runTimeObject. InMenu and restarts clear that container, and game
 * over plays a sound and raises OnGameOver. Static events carry restart, game-over and cross-snake
 * speed notices to listeners. The unlock methods advance the saved diamond target and ask the shop
 * to unlock a snake.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : Singleton<GameManager>
{
    [SerializeField]
    public List<Animatable> UiAnim;
    public DataManager DM;
    [SerializeField] private GameObject playerSnake;
    public GameObject runTimeObject;
    public SnakesSelectionMap snakesSelectionMap;

    [SerializeField] BackgroundManager backgroundManager;
    [SerializeField] SavePointHandler savePointHandler;

    public int snakeNumber;
    public int newUnlockSnakeNo;
    public int nextSavePoint;

    public bool isWatchReward;

    GameObject tempPlayer;

    public static event Action OnPlayAnimation, OnGameOver, OnGameRestart;
    public static event Action<int, float> OnSetCrossSnakeSpeed;

    private GameState _currentState;

    public GameState gameState
    {
        get { return _currentState; }
        set
        {
            foreach (Animatable a in UiAnim)
            {
                a.HideAnimation();
            }
            UiAnim.Clear();

            _currentState = value;

            switch (value)
            {
                case GameState.InMenu:
                    // Random gives a float from -2 to 2, so the camera's x lands between those
                    // bounds while y is fixed at -6 and z is kept.
                    Camera.main.transform.position = new Vector3(Random(-2f, 2f), -6f, Camera.main.transform.position.z);
                    if (runTimeObject.transform.childCount > 0)
                    {
                        DestroyAllObjects();
                    }
                    break;

                case GameState.InTapToPlay:
                    break;

                case GameState.InPlay:
                    // CreatePlayer reads isWatchReward before it is cleared below, so entering
                    // InPlay with the flag set spawns no new snake and keeps the save-point bar.
                    CreatePlayer();
                    isWatchReward = false;
                    break;

                case GameState.InPause:
                    break;

                case GameState.InGameOver:
                    SoundManager.inst.PlayGameOver();
                    OnGameOver();
                    break;

                case GameState.InRestart:
                    CleanData();
                    ViewController.inst.ChangeScreen(ScreenName.GamePlay, 0.2f);
                    // Re-entering the setter runs the InPlay branch and its PlayUiAnimation, then
                    // this outer call reaches PlayUiAnimation again, so OnPlayAnimation fires
                    // twice on a restart.
                    GameManager.inst.gameState = GameState.InPlay;
                    break;

                case GameState.InSetting:
                    break;

                case GameState.InShop:
                    break;

                case GameState.InInApp:
                    break;

                default:
                    break;
            }
            PlayUiAnimation();
        }
    }

    public override void Awake()
    {
        base.Awake();
    }

    void Start()
    {
        isWatchReward = false;
        Application.targetFrameRate = 60;
        snakeNumber = DM.data.playerNo;
    }

    private void PlayUiAnimation()
    {
        OnPlayAnimation();
    }

    void CreatePlayer()
    {
        if (!isWatchReward)
        {
            savePointHandler.ResetBarValue();
            // The snake is parented to runTimeObject so that DestroyAllObjects removes it along
            // with everything else spawned during play.
            tempPlayer = Instantiate(playerSnake, new Vector3(0, -3, -1), Quaternion.identity);
            tempPlayer.transform.SetParent(runTimeObject.transform);
            PlayerController.inst.SpownNewSnakeEnemy();
            PlayerController.inst.CameraFollow();
        }
    }


    public void OnGameOverClearData()
    {
        PowerUpHandler.inst.ResSetImages();
        DM.SaveData();
        DestroyAllObjects();
    }

    public static float Random(float min, float max)
    {
        return UnityEngine.Random.Range(min, max);
    }

    public void CleanData()
    {
        OnGameRestart();
        DestroyAllObjects();
    }

    void DestroyAllObjects()
    {
        // Unity defers Destroy to the end of the frame, so childCount stays constant during the
        // loop and indexing by i reaches every child.
        for (int i = 0; i < runTimeObject.transform.childCount; i++)
        {
            Destroy(runTimeObject.transform.GetChild(i).gameObject);
        }
    }

    public void SetCrossSankeSpeed(int lvlno, float speed)
    {
        OnSetCrossSnakeSpeed(lvlno, speed);
    }

    public void PlayeUnlockedChecker()
    {
        // The test is exact equality. With a target of 10 and a PlayerUnlockPatternNumber of 5,
        // reaching exactly 10 diamonds unlocks one snake and moves the target to 15, while a count
        // that jumps past 10 triggers nothing.
        if(DM.character_Info.unloackPlayerTargetNo == DM.data.diamond)
        {
            if (ViewController.inst.shopPopUp.AllPlayerIsUnlocked())
                return;
            DM.character_Info.unloackPlayerTargetNo += DM.PlayerUnlockPatternNumber;

            newUnlockSnakeNo = ViewController.inst.shopPopUp.UnlockPlayer();
            ViewController.inst.playerUnlockPopUp.PlayerUnlockPopUpScreenShow();
        }
    }

    /// <summary>
    /// Same target advance and unlock as the checker, but with no diamond comparison and no popup.
    /// </summary>
    public void Inapp_PlayerUnlock()
    {
        if (ViewController.inst.shopPopUp.AllPlayerIsUnlocked())
            return;
        DM.character_Info.unloackPlayerTargetNo += DM.PlayerUnlockPatternNumber;

        newUnlockSnakeNo = ViewController.inst.shopPopUp.UnlockPlayer();
    }
}
