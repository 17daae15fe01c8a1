/*
 * Runs a five-second countdown on the ads panel. StartTimer shows the panel and keeps the
 * coroutine in Timer so StopTimer can cancel it. When the countdown expires, the panel is animated
 * out. After a 0.4 second wait the game data and the spawner's target are cleared and the panel is
 * hidden. StopTimer hides the panel after the same wait and clears the data only when asked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class RewardAdsTimer : MonoBehaviour
{
    [SerializeField]
    TextMeshProUGUI txtTimer;
    [SerializeField]
    ObstacleSpowner obstacleSpowner;
    [SerializeField]
    Image timerImg;
    [SerializeField]
    GameObject AdsPanle;
    [SerializeField]
    Animatable adsPanleAnimate;
    IEnumerator Timer;
    float elapsed, duration;
    int counter;

    
    // Start is called before the first frame update
    void Start()
    {
    }

    public void StartTimer()
    {
        
        AdsPanle.SetActive(true);
        StartCoroutine(Timer = TimerCount());
    }

    IEnumerator TimerCount()
    {
        duration = 0;
        elapsed = 5;
        counter = 5;
        while (elapsed >= duration)
        {
            // counter trails elapsed, so the text changes once per whole second. 5 shows at once,
            // 4 shows once elapsed is 4 or below, and so on down.
            if (elapsed <= counter)
            {
                txtTimer.text = counter.ToString();
                counter--;
            }
                
            timerImg.fillAmount = SmoothFollow.Map(5, 0, 1, 0, elapsed);
            elapsed -= Time.deltaTime;
            yield return null;
        }
        adsPanleAnimate.HideAnimation();
        yield return new WaitForSeconds(0.4f);
        
        GameManager.inst.OnGameOverClearData();
        // Clearing the target makes the spawner rebuild the points from the player on its next
        // spawn.
        obstacleSpowner.targetObstacle = null;
        AdsPanle.SetActive(false);
    }

    public void StopTimer(bool isClearData)
    {
        if (Timer != null)
            StopCoroutine(Timer);
        StartCoroutine(HideAdsPanle(isClearData));
    }

    IEnumerator HideAdsPanle(bool isClearData)
    {
        yield return new WaitForSeconds(0.4f);

        if (isClearData)
        {
            GameManager.inst.OnGameOverClearData();
            obstacleSpowner.targetObstacle = null;
        }            
        AdsPanle.SetActive(false);
        yield return null;
    }
}
