/*
 * Builds the chain of level points the player travels along. On each travel-complete event,
 * SpownObject first updates the speed step. It then either steps forward, or rebuilds the nearby
 * points from the player's position when targetObstacle is null after a restart or timer expiry.
 * Each point is named after its level number, and other scripts parse that name back. Points that
 * are not checkpoints get snake groups as children, chosen by level band. The names of the
 * player's new target's children are then announced through OnSnakeActive.
 */
using UnityEngine;
using System;

public class ObstacleSpowner : MonoBehaviour
{
    public static event Action<string> OnSnakeActive;

    [SerializeField] float IncreasSpeedMultipliyer;
    [SerializeField] GameObject obstaclePrefab = default;
    [SerializeField] Vector2 minBoundry = default;
    [SerializeField] Vector2 maxBoundry = default;
    [Header("Difficulty Level.Ex diffilvl=20. -> 20% create both snake 80% create single snake.")][SerializeField, Space(5)]float difficultyLevel;
    [Header("Rotation Snakes.")][SerializeField, Space(5)] GameObject[] smallSnakes;
    [SerializeField] GameObject[] bigSnakes;
    [Header("Cross Snakes.")][SerializeField, Space(5)]GameObject[] crossSingleSnakes;
    [SerializeField] GameObject[] crossEasySnakes,crossHardSnakes;

    public static RotationType prevRotationType;
    public GameObject targetObstacle;
    GameObject ObstacleObj;

    float NextChangeSpeed;
    GameObject _tempFistObstacle;
    int prevLvl;
    bool isRingSnake;
    GameObject snakeGroup;
    int snakeIndex,index;

    private void OnEnable()
    {
        PlayerController.OnTravelComplete += SpownObject;
        GameManager.OnGameRestart += GameOver;
        // A value of 1 tells SpeedChecker to derive the first speed step from the saved level.
        // Every enable resets it.
        NextChangeSpeed = 1;
    }

    private void OnDisable()
    {
        PlayerController.OnTravelComplete -= SpownObject;
        GameManager.OnGameRestart -= GameOver;
    }

    void Start()
    {
    }

    void SpownObject()
    {
        
        SpeedChecker();
        if (targetObstacle != null)
        {
            // The point that was waiting ahead becomes the player's target. A fresh point is then
            // placed beyond it, so one point always waits ahead.
            PlayerController.inst.targetObj = targetObstacle;
            // The new position is the old target's position plus a random offset inside the box
            // from minBoundry to maxBoundry, on both axes.
            targetObstacle = Instantiate(obstaclePrefab, new Vector2(GameManager.Random(targetObstacle.transform.position.x + minBoundry.x, targetObstacle.transform.position.x + maxBoundry.x), GameManager.Random(targetObstacle.transform.position.y + minBoundry.y, targetObstacle.transform.position.y + maxBoundry.y)), Quaternion.identity);

            targetObstacle.transform.SetParent(GameManager.inst.runTimeObject.transform);
            // LevelNumber is incremented before it is used, so after level 11 the new point is
            // named "12". The checkpoint test below parses this name back.
            targetObstacle.name = (++PlayerController.inst.LevelNumber) + string.Empty;
            // checkpoint !!
            if (GameManager.inst.nextSavePoint == int.Parse(targetObstacle.name))
            {
                // Checkpoints are drawn at scale 1.6 and get no snakes. SetDot and SetDotPosition
                // check for a scale above 1 to use larger line offsets.
                targetObstacle.transform.localScale = new Vector2(1.6f,1.6f);
                // Only a checkpoint that lands exactly on patternChangeLevelNo flips isRingSnake
                // and moves that marker 25 levels further.
                if(GameManager.inst.nextSavePoint == GameManager.inst.DM.data.patternChangeLevelNo){
                    isRingSnake = !isRingSnake;
                    GameManager.inst.DM.data.patternChangeLevelNo += 25;
                }
            }
            else createNumberOfSnake((int)(GameManager.Random(0, 50)), targetObstacle);
        }
        else
        {
            
            //previous level..
            CreatePreviousLevelPoint();
            // main.
            PlayerController.inst.targetObj = Instantiate(obstaclePrefab, new Vector2(GameManager.Random(minBoundry.x, maxBoundry.x), GameManager.Random(1f, 2f)), Quaternion.identity);
            PlayerController.inst.targetObj.transform.SetParent(GameManager.inst.runTimeObject.transform);
            // In a rebuild, LevelNumber is incremented twice. For example, from 10 the previous
            // point is "9", the point under the player is "10", this target is "11" and the
            // waiting point is "12".
            PlayerController.inst.targetObj.name = (++PlayerController.inst.LevelNumber) + string.Empty;
            createNumberOfSnake((int)(GameManager.Random(0, 50)), PlayerController.inst.targetObj);
            // This waiting point takes a fresh random x inside the boundaries but offsets only its
            // y from the target, unlike the step branch.
            targetObstacle = Instantiate(obstaclePrefab, new Vector2(GameManager.Random(minBoundry.x, maxBoundry.x), GameManager.Random(PlayerController.inst.targetObj.transform.position.y + minBoundry.y, PlayerController.inst.targetObj.transform.position.y + maxBoundry.y)), Quaternion.identity);
            targetObstacle.transform.SetParent(GameManager.inst.runTimeObject.transform);
            
            targetObstacle.name = (++PlayerController.inst.LevelNumber) + string.Empty;
            createNumberOfSnake((int)(GameManager.Random(0, 50)), targetObstacle);  // 3rd
        }
        // Raises the event once per child of the player's target, passing the child's name. Snake
        // groups are named with their point's level as a prefix.
        for (int i = 0; i < PlayerController.inst.targetObj.transform.childCount; i++)
        {
            OnSnakeActive(PlayerController.inst.targetObj.transform.GetChild(i).name);
        }
    }
    /// <summary>
    /// Recreates the point under the player and, above level 0, the one before it, then links the
    /// two. The earlier point sits back along the saved direction by the saved distance. For
    /// example, a player at (2,5) with direction (0,1) and distance 3 gives (2,2,-1).
    /// </summary>
    void CreatePreviousLevelPoint()
    {
        
        if (PlayerController.inst.LevelNumber>0)
        {
            var val = GameManager.inst.DM.data.prevLvlDirection;
            float dis = GameManager.inst.DM.data.prevLvlDistance;
            _tempFistObstacle = Instantiate(obstaclePrefab, new Vector3(PlayerController.inst.transform.position.x - val.x * dis, PlayerController.inst.transform.position.y - val.y * dis, -1), Quaternion.identity);
            _tempFistObstacle.transform.SetParent(GameManager.inst.runTimeObject.transform);
            _tempFistObstacle.name = (PlayerController.inst.LevelNumber - 1) + string.Empty;
            // The earlier point loses prefab child 2. The current point below loses children 1 and
            // 2.
            Destroy(_tempFistObstacle.transform.GetChild(2).gameObject);
        }

        targetObstacle = Instantiate(obstaclePrefab, PlayerController.inst.transform.position, Quaternion.identity);
        targetObstacle.transform.SetParent(GameManager.inst.runTimeObject.transform);

        targetObstacle.name = (PlayerController.inst.LevelNumber) + string.Empty;
        targetObstacle.transform.localScale = new Vector2(1.6f,1.6f);
        PlayerController.inst.prevObj = targetObstacle.transform;

        Destroy(targetObstacle.transform.GetChild(1).gameObject);
        Destroy(targetObstacle.transform.GetChild(2).gameObject);

        if (PlayerController.inst.LevelNumber>0)
        {
            // Child 0 of the earlier point draws the link to the current point. This uses
            // _tempFistObstacle from the first block, so it needs the same LevelNumber > 0 guard.
            _tempFistObstacle.transform.GetChild(0).GetComponent<LineDraw>().DrawLine(_tempFistObstacle.transform, targetObstacle.transform, PlayerController.inst.LevelNumber - 1, targetObstacle.transform.GetChild(0).gameObject);
        }
        
    }

    /// <summary>
    /// Chooses the snake layout for a new point in bands of 25 levels. Levels up to 25 and 51 to 75
    /// get one small and one big rotation snake. Levels 26 to 50 and 76 to 100 get cross snakes.
    /// snakeIndex is reset to -1 so CreateBigSnake can tell whether a small snake came first.
    /// </summary>
    void createNumberOfSnake(int totalSnakeGroup,GameObject spownPoint){
        snakeIndex = -1;
        prevLvl = PlayerController.inst.LevelNumber;
        if (GameManager.inst.DM.data.patternChangeLevelNo == prevLvl)     // pattern change level 
        {
            print("pattern changed..");
            // When the level reaches the marker, the marker moves 25 further. A checkpoint in
            // SpownObject can also advance it.
            GameManager.inst.DM.data.patternChangeLevelNo += 25;
        }
        if (prevLvl <= 25)  // 0-25 | easy
		{
            CreateSmallSnake(spownPoint);
            CreateBigSnake(spownPoint);
        }
        else if(prevLvl <= 50){ // 25-50 | Easy
            CrossSnakeSelectPattern(spownPoint);
        }
        else if(prevLvl <= 75){ //50-75 | 
            CreateSmallSnake(spownPoint);
            CreateBigSnake(spownPoint);
        }
        else if(prevLvl <= 100){    //75-100 | 
            CrossSnakeSelectPattern(spownPoint);
        }
        else if (Mathf.Ceil(PlayerController.inst.LevelNumber/25f)%2 == 0){  //at times Cross snake..
            CrossSnakeSelectPattern(spownPoint);
        }else{  // rest every level
            CreateSmallSnake(spownPoint);
            CreateBigSnake(spownPoint);
        }
        

    }

    void CreateSmallSnake(GameObject SpownParentPoint){
        // The index is left in snakeIndex so CreateBigSnake can pair against it.
        snakeIndex = (int)GameManager.Random(0, smallSnakes.Length);
        snakeGroup = Instantiate(smallSnakes[snakeIndex], Vector2.zero, Quaternion.identity);
        // The group is named after the point plus an integer from GameManager.Random(10, 50), so
        // on point 12 a name such as "1237" results.
        snakeGroup.name = SpownParentPoint.name + (int)GameManager.Random(10, 50);
        snakeGroup.transform.SetParent(SpownParentPoint.transform);
        snakeGroup.transform.localPosition = Vector2.zero;
    }
    void CreateBigSnake(GameObject SpownParentPoint){
        // Pairs the big snake with the small one. A small index of 0 to 2 draws between 3 and
        // bigSnakes.Length. A higher small index draws between 0 and 3. A reset index of -1 allows
        // any big snake. bigSnakes therefore needs more than three entries.
        if (snakeIndex != -1)
            snakeIndex = (int)GameManager.Random(snakeIndex <=2?3:0, snakeIndex >2?3:bigSnakes.Length);
        else
            snakeIndex = (int)GameManager.Random(0, bigSnakes.Length);
        snakeGroup = Instantiate(bigSnakes[snakeIndex], Vector2.zero, Quaternion.identity);
        snakeGroup.name = SpownParentPoint.name + (int)GameManager.Random(50, 100);
        snakeGroup.transform.SetParent(SpownParentPoint.transform,false);
        snakeGroup.transform.localPosition = Vector2.zero;
    }

    void GameOver()
    {
        // With the target cleared, the next SpownObject takes the rebuild branch instead of
        // stepping from an old point.
        targetObstacle = null;
    }

    void CrossSnakeSelectPattern(GameObject SpownParentPoint){
        // Pattern 0 places one single cross snake, 1 places two easy ones and 2 places two hard
        // ones. The second call of each pair sits lower on the point.
        switch (SelectRequiredPattern(PlayerController.inst.LevelNumber))
        {
            case 0:
                {
                    SpowanCrossSingleSnake(SpownParentPoint);
                    break;
                }
            case 1:
                {
                    SpowanCrossEasySnakes(SpownParentPoint,0);
                    SpowanCrossEasySnakes(SpownParentPoint,1);
                    break;
                }
            case 2:
                {
                    SpowanCrossHardSnakes(SpownParentPoint,0);
                    SpowanCrossHardSnakes(SpownParentPoint,1);
                    break;
                }
            default:
                {
                    break;
                }
        }
    }
    void SpowanCrossSingleSnake(GameObject SPP)
    {
        index = (int)GameManager.Random(0, crossSingleSnakes.Length);
        snakeGroup = Instantiate(crossSingleSnakes[index]);
        snakeGroup.transform.SetParent(SPP.transform);
        // Cross snakes sit below the point's centre, at a random local y between -2.46 and -1.39.
        snakeGroup.transform.localPosition = new Vector2(0,GameManager.Random(-2.46f, -1.39f));   // y offset giving(for cross snake)

        snakeGroup.name = SPP.name + (int)GameManager.Random(10, 50);
    }
    void SpowanCrossEasySnakes(GameObject SPP,int no)
    {
        index = (int)GameManager.Random(0, crossEasySnakes.Length);
        snakeGroup = Instantiate(crossEasySnakes[index]);
        snakeGroup.transform.SetParent(SPP.transform);
        snakeGroup.name = SPP.name + (int)GameManager.Random(10, 50);
        // The two easy snakes take separate y ranges: -1.5 to -0.9 for the first and -2.5 to -1.9
        // for the second.
        if (no == 0)
        {
            snakeGroup.transform.localPosition = new Vector2(0, GameManager.Random(-1.5f, -0.9f));
        }
        else
        {
            snakeGroup.transform.localPosition = new Vector2(0, GameManager.Random(-2.5f, -1.9f));
        }
    }
    void SpowanCrossHardSnakes(GameObject SPP,int no)
    {
        index = (int)GameManager.Random(0, crossHardSnakes.Length);
        snakeGroup = Instantiate(crossHardSnakes[index]);
        snakeGroup.transform.SetParent(SPP.transform);
        snakeGroup.name = SPP.name + (int)GameManager.Random(10, 50);
        if (no == 0)
        {
            snakeGroup.transform.localPosition = new Vector2(0, GameManager.Random(-1.5f, -0.9f));
        }
        else
        {
            // The lower hard snake's range is -2.5 to -2, a little tighter than the easy one.
            snakeGroup.transform.localPosition = new Vector2(0, GameManager.Random(-2.5f, -2f));
        }
    }
    /// <summary>
    /// Up to level 50 this always gives the single snake, and from 51 to 100 always the easy pair.
    /// From 101 to 150 it gives 0 or 1, and above 150 any of the three. The integer Random.Range
    /// excludes its upper bound.
    /// </summary>
    int SelectRequiredPattern(int lastLvl){
        if (lastLvl <= 50)
        {
            return 0;  // single snake
        }
        else if (lastLvl <= 100)
        {
            return 1;
        }
        else if (lastLvl <= 150)
        {
            return UnityEngine.Random.Range(0,2);
        }
        else {
            return UnityEngine.Random.Range(0, 3);
        }
    }

    void SpeedChecker(){
        // Past level 50 and up to 75 the next speed step is pushed to 75; a level above 75 is
        // rounded up below.
        if (PlayerController.inst.CurLevel > 50 && PlayerController.inst.CurLevel <= 75 && NextChangeSpeed <= 50)
        {
            NextChangeSpeed = 75;
            print("Next Speed Chande Set :" + NextChangeSpeed + " levleeee");
        }
        // The first call after enabling rounds the saved level up to the next multiple of 10. A
        // saved level of 23 counts up to 30. A saved level of 30 moves past itself to 40.
        if (NextChangeSpeed == 1)
        {
            NextChangeSpeed = GameManager.inst.DM.data.levelNo;
            for (int i = 0; i < 10; i++)
            {
                NextChangeSpeed ++;
                if (NextChangeSpeed % 10 == 0)
                {
                    break;
                }
            }
        }
        // Reaching the step raises speedMultiplier once and moves the step 10 levels on. Above
        // level 120, each raise is half of IncreasSpeedMultipliyer.
        if (NextChangeSpeed == PlayerController.inst.CurLevel)
        {
            NextChangeSpeed += 10;
            if (PlayerController.inst.CurLevel > 120)
            {
                GameManager.inst.DM.data.speedMultiplier += IncreasSpeedMultipliyer / 2;
            }
            else
            {
                GameManager.inst.DM.data.speedMultiplier += IncreasSpeedMultipliyer;
            }
        }
    }
}
