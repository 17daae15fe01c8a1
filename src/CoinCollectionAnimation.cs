/*
 * Flies a spawned pickup from its position to the HUD slot of its power-up type along a randomly
 * bowed curve, shrinking it on the way, then credits diamonds and destroys it. Start finds the
 * target and schedules Play after 0.1 seconds, Play builds three control points, Curver samples
 * them into a path, and the Move coroutine walks iTween along that path for one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoinCollectionAnimation : MonoBehaviour
{
    public int coinAmount;

    [SerializeField]
    PowerUpName powerName;

    Transform coinStartPos;
    Vector3 targetPos;
    public AnimationCurve curve;
    Vector3 midPos;
    float duration;
    float elapsed;

    Vector3[] coinPoint = new Vector3[3];

    private float tempMid;
    // Start is called before the first frame update
    void Start()
    {
        coinStartPos = transform;
        SetTargetPosition();
        Invoke("Play", 0.1f);
    }
    void SetTargetPosition()
    {
        targetPos = PowerUpHandler.inst.PowerUpDispPos[(int)powerName].position;
    }

    public void Play()
    {
        tempMid = (targetPos.y + coinStartPos.position.y) / 2f;
        // Rolls of 0 to 49 out of 0 to 99 put the bow's x in -1.5 to 0.75, the rest in 0.75 to
        // 1.5; y is halfway between start and target.
        midPos = new Vector3((Random.Range(0, 100) < 50 ? Random.Range(-1.5f, 0.75f) : Random.Range(0.75f, 1.5f)), tempMid, 0);
        coinPoint[0] = coinStartPos.position;
        coinPoint[1] = midPos;
        coinPoint[2] = new Vector3(targetPos.x, targetPos.y, 0);

        // Three points at smoothness 10 give 3 * 10 - 1 = 29, so 30 path points.
        StartCoroutine(Move(Curver.MakeSmoothCurve(coinPoint, 10)));
    }

    IEnumerator Move(Vector3[] trackPoint)
    {
        duration = 1;
        elapsed = 0f;
        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;
            iTween.PutOnPath(gameObject, trackPoint, curve.Evaluate(Map(0, duration, 0, 1, elapsed / duration)));
            transform.localScale = Vector2.Lerp(Vector2.one, new Vector2(0.3f, .3f), elapsed / duration);
            yield return null;
        }
        // Only the Diamond type changes saved data; other types just fly and vanish.
        if (powerName == PowerUpName.Diamond)
        {
            GameManager.inst.DM.data.diamond += coinAmount;
            PowerUpHandler.inst.DisplayDiamondsCount();
            ChartBoostAdsManager.inst.InterstitialAdsConfigure();
            GameManager.inst.PlayeUnlockedChecker();
        }
        Destroy(gameObject);
        yield return null;
    }

    public static float Map(float current1, float current2, float target1, float target2, float val)
    {
        // InverseLerp clamps, so Map(0, 2, 0, 1, 3) gives 1, not 1.5.
        return Mathf.Lerp(target1, target2, Mathf.InverseLerp(current1, current2, val));
    }
}
//Move Coin from PlayerPos To Target Pos
public class Curver
{

    /// <summary>
    /// Each sample runs de Casteljau's repeated linear blends, giving a Bezier curve that hits the
    /// end points and is pulled toward the middle ones.
    /// </summary>
    public static Vector3[] MakeSmoothCurve(Vector3[] arrayToCurve, float smoothness)
    {
        List<Vector3> points;
        List<Vector3> curvedPoints;
        int pointsLength = 0;
        int curvedLength = 0;

        if (smoothness < 1.0f) smoothness = 1.0f;

        pointsLength = arrayToCurve.Length;


        curvedLength = (pointsLength * Mathf.RoundToInt(smoothness)) - 1;
        curvedPoints = new List<Vector3>(curvedLength);

        float t = 0.0f;
        for (int pointInTimeOnCurve = 0; pointInTimeOnCurve < curvedLength + 1; pointInTimeOnCurve++)
        {
            t = Mathf.InverseLerp(0, curvedLength, pointInTimeOnCurve);

            points = new List<Vector3>(arrayToCurve);

            for (int j = pointsLength - 1; j > 0; j--)
            {
                for (int i = 0; i < j; i++)
                {
                    points[i] = (1 - t) * points[i] + t * points[i + 1];
                }
            }

            curvedPoints.Add(points[0]);
        }
        return (curvedPoints.ToArray());
    }
}
