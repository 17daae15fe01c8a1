/*
 * Switches between the game's screen roots and starts the reward-ad timer whenever GameManager
 * raises OnGameOver. At startup it shows the main menu and sets the menu state. In tap-to-play, a
 * tap moves the game into play. ChangeScreen fades out, waits for the delay if there is one, and
 * then activates only the root at the ScreenName's index.
 */
using System.Collections;
using UnityEngine;

public class ViewController : Singleton<ViewController>
{
    public ShopPopUp shopPopUp;
    public PlayerUnlockPopUp playerUnlockPopUp;

    /// <summary>
    /// Screen roots indexed by ScreenName.
    /// </summary>
    [SerializeField]
    GameObject[] screens;
    [SerializeField]
    FadeInOut fadeInOut;
    [SerializeField]
    RewardAdsTimer rewardAdsTimer;

    void OnEnable()
    {
        // Unsubscribed in OnDisable, so a disabled view does not start the timer.
        GameManager.OnGameOver += rewardAdsTimer.StartTimer;
    }

    void OnDisable()
    {
        GameManager.OnGameOver -= rewardAdsTimer.StartTimer;
    }

    void Start()
    {
        ChangeScreen(ScreenName.MainMenu, 0);
        GameManager.inst.gameState = GameState.InMenu;
    }

    void Update()
    {
        // The tap-to-play screen's only way out; the snake made by this tap waits for the next one.
        if (GameManager.inst.gameState == GameState.InTapToPlay && Input.GetMouseButtonDown(0))
            GameManager.inst.gameState = GameState.InPlay;
    }

    public void ChangeScreen(ScreenName screen, float delay)
    {
        fadeInOut.FadeOut();
        StartCoroutine(ShowScreen(screen, delay));
    }

    IEnumerator ShowScreen(ScreenName screen, float delay)
    {
        if (delay > 0)
            yield return new WaitForSeconds(delay);
        for (int i = 0; i < screens.Length; i++)
        {
            // A ScreenName at or beyond screens.Length leaves every root switched off.
            screens[i].SetActive(i == (int)screen);
        }
    }
}
