using System;
using UnityEngine;

/// <summary>
/// The player's snake: a tap in play hops it in a straight line to targetObj; reaching it punches
/// that point and spawns the next. Touching a snake ends the run.
/// </summary>
public class PlayerController : Singleton<PlayerController>
{
    public static event Action OnTravelComplete;
    public static event Action<int> OnPunched;

    public GameObject targetObj;
    public Transform prevObj;
    public int LevelNumber;
    public int CurLevel;

    [SerializeField]
    float speed = 10f;
    [SerializeField]
    TrailRenderer trail;
    [SerializeField]
    GameObject diamondPrefab;

    bool isHopping;

    public override void Awake()
    {
        base.Awake();
        // A new snake starts at the saved checkpoint.
        LevelNumber = GameManager.inst.DM.data.levelNo;
        CurLevel = LevelNumber;
    }

    void Start()
    {
        Instantiate(GameManager.inst.snakesSelectionMap.SelectSnake(GameManager.inst.snakeNumber), transform);
        trail.startColor = trail.endColor = GameManager.inst.snakesSelectionMap.GetTrailClolor(GameManager.inst.snakeNumber);
    }

    void Update()
    {
        if (GameManager.inst.gameState != GameState.InPlay)
            return;
        if (!isHopping && Input.GetMouseButtonDown(0))
        {
            isHopping = true;
            SoundManager.inst.PlayTapSound();
        }
        if (!isHopping)
            return;

        Vector3 target = new Vector3(targetObj.transform.position.x, targetObj.transform.position.y, transform.position.z);
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        if (transform.position == target)
        {
            isHopping = false;
            Reached();
        }
    }

    void Reached()
    {
        int level = int.Parse(targetObj.name);
        // The hop onto a save point is kept, so a restart can rebuild the point before it.
        if (level == GameManager.inst.nextSavePoint)
        {
            Vector2 hop = targetObj.transform.position - prevObj.position;
            GameManager.inst.DM.data.prevLvlDirection = hop.normalized;
            GameManager.inst.DM.data.prevLvlDistance = hop.magnitude;
        }
        prevObj = targetObj.transform;
        Instantiate(diamondPrefab, transform.position, Quaternion.identity);
        SoundManager.inst.PlayDiamondCollect();
        OnPunched?.Invoke(level);
        SpownNewSnakeEnemy();
    }

    public void SpownNewSnakeEnemy()
    {
        OnTravelComplete?.Invoke();
    }

    public void CameraFollow()
    {
        Camera.main.GetComponent<SmoothFollow>().target = transform;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (GameManager.inst.gameState != GameState.InPlay)
            return;
        // The snake goes back to the point it last reached, where a rewarded continue resumes.
        isHopping = false;
        transform.position = new Vector3(prevObj.position.x, prevObj.position.y, transform.position.z);
        GameManager.inst.gameState = GameState.InGameOver;
    }
}
