/*
 * Sets up the Facebook SDK and sends app events for diamonds, completed levels and power-ups.
 * Awake stores the first instance as the static one and initializes or activates the SDK, resuming
 * re-activates it, and EventDataSave, called on game over while enabled and by DataManager on
 * pause and quit, reports stored totals.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;


public class FacebookHandler : MonoBehaviour
{
    public static FacebookHandler instance;

    private void OnEnable()
    {
        GameManager.OnGameOver += EventDataSave;
    }
    private void OnDisable()
    {
        GameManager.OnGameOver -= EventDataSave;
    }
    private void Awake()
    {
        // A later copy keeps running but does not replace the stored instance.
        if (instance == null)
        {
            instance = this;
        }

        if (FB.IsInitialized)
        {
            FB.ActivateApp();
        }
        else
        {
            // Activation sits in the Init callback so it happens only after initialization
            // finishes.
            FB.Init(() =>
            {
                FB.ActivateApp();
            });
        }
    }
    // In pause Resume app
    void OnApplicationPause(bool pauseStatus)
    {
        // Only the resume call, with pauseStatus false, re-activates; the pausing call does
        // nothing.
        if (!pauseStatus)
        {
            if (FB.IsInitialized)
            {
                FB.ActivateApp();
            }
            else
            {
                FB.Init(() =>
                {
                    FB.ActivateApp();
                });
            }
        }
    }
    // Diamond Event
    public void LogDiamondCollectedInAGameEvent(int diamondCount)
    {
        var parameters = new Dictionary<string, object>();
        parameters["diamondCount"] = diamondCount;
        FB.LogAppEvent("DiamondCollectedInAGame", parameters: parameters);
        Debug.Log("Fb event diamond collected called");
    }

    // Level Complete Event
    public void LogLevelCompetedEvent(int levelNumber)
    {
        var parameters = new Dictionary<string, object>();
        parameters["LevelNumber"] = levelNumber;
        FB.LogAppEvent("LevelCompleted", parameters: parameters);
        Debug.Log("Fb event level completed called");
    }

    // Power up Event
    public void LogPowerUpColectedEvent(string powerName)
    {
        var parameters = new Dictionary<string, object>();
        parameters["PowerName"] = powerName;
        FB.LogAppEvent("PowerUpCollected", parameters: parameters);
        Debug.Log("Fb event powerup event called");
    }

    // Data Save Event
    public void EventDataSave()
    {
        // Sends the saved total diamond count, not a per-game count, and the current level number.
        LogDiamondCollectedInAGameEvent(GameManager.inst.DM.data.diamond);
        LogLevelCompetedEvent(GameManager.inst.DM.data.levelNo);
    }
}
