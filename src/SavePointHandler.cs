/*
 * Tracks checkpoints and a progress bar toward the next one. The next save point starts at the
 * saved level plus checkPointValue. Each travel-complete event may widen that spacing. On reaching
 * the save point, it stores the level, empties the bar and moves the save point on. Each punch
 * animates the bar toward that level's place between the last save mark and the level before the
 * next save point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SavePointHandler : MonoBehaviour
{
    public int levelCheckPoint;

    [SerializeField]
    int x;
    [SerializeField]
    Slider savePointProgressbar;
    int lastSaveMark;
    IEnumerator FillValue;
    float t, d;

    private void OnEnable()
    {
        PlayerController.OnTravelComplete += NextCheckPoint;
        PlayerController.OnPunched += FillProgressBar;
    }
    private void OnDisable()
    {
        PlayerController.OnTravelComplete -= NextCheckPoint;
        PlayerController.OnPunched -= FillProgressBar;
    }
    // Start is called before the first frame update
    void Start()
    {
        GameManager.inst.nextSavePoint = GameManager.inst.DM.data.levelNo + GameManager.inst.DM.data.checkPointValue;
        lastSaveMark = GameManager.inst.DM.data.levelNo;
    }

    public void NextCheckPoint()
    {
        // While the spacing is under 9, it grows by 2 whenever the current level reaches
        // levelTargetPoint, which then moves 25 further. For example, a spacing of 5 goes to 7,
        // then 9, then stops.
        if(GameManager.inst.DM.data.levelTargetPoint <= PlayerController.inst.CurLevel && GameManager.inst.DM.data.checkPointValue < 9){
            GameManager.inst.DM.data.checkPointValue += 2;
            GameManager.inst.DM.data.levelTargetPoint += 25;
        }

        if (PlayerController.inst.CurLevel == GameManager.inst.nextSavePoint)
        {
            lastSaveMark = GameManager.inst.nextSavePoint;
            StartCoroutine(EmptyAmount());
            GameManager.inst.DM.data.levelNo = PlayerController.inst.CurLevel;
            GameManager.inst.nextSavePoint += GameManager.inst.DM.data.checkPointValue;
        }
    }

    void FillProgressBar(int lvl)
    {

        if (FillValue != null)
            StopCoroutine(FillValue);

        if (GameManager.inst.nextSavePoint == lvl)
        {
            // The save-point level is skipped because NextCheckPoint empties the bar there.
            return;
        }

        StartCoroutine(FillValue = FillAmount(SmoothFollow.Map(lastSaveMark, GameManager.inst.nextSavePoint-1, 0, 1, lvl)));
    }
    IEnumerator FillAmount(float val)
    {
        t = 0;
        d = 1;
        while (t < d)
        {
            t += Time.deltaTime;
            // Lerping from the current value each frame eases the bar toward val over about one
            // second.
            savePointProgressbar.value = Mathf.Lerp(savePointProgressbar.value, val, t / d);
            yield return null;
        }
    }
    IEnumerator EmptyAmount()
    {
        t = 0;
        d = 0.3f;
        while (t < d)
        {
            t += Time.deltaTime;
            savePointProgressbar.value = Mathf.Lerp(1, 0, t / d);
            yield return null;
        }
        // Snaps to exactly 0, because the last frame may stop short of it.
        savePointProgressbar.value = 0;
    }

    public void ResetBarValue()
    {
        savePointProgressbar.value = 0;
    }
}
