/*
 * Loads and saves the player's progress and character data as two JSON files, filling in defaults
 * on first launch. Awake picks the paths and calls LoadData, which overwrites the serialized data
 * and character_Info objects in place and writes both files back when either one was newly
 * created. SaveData first pulls the current snake number and shop price data from other
 * singletons, and runs on pause and quit, where analytics are also sent.
 */
using UnityEngine;
using System.IO;

public class DataManager : MonoBehaviour
{
    [Space(5, order = 0)]
    [Header("Number of Level After Player Unlocked.")]
    public int PlayerUnlockPatternNumber;
    bool isEditor;
    public Player_Info data;
    public Character_Info character_Info;
    string path;
    string jsonString;
    string c_Path;
    string c_JsonString;
    bool isFirstTime;
    bool fileCreate;

    private void Awake()
    {
        isFirstTime = true;
        fileCreate = false;
        if (isEditor)
        {
            path = Application.dataPath + "/Resources/gameData.json";
            c_Path = Application.dataPath + "/Resources/gameCharacterData.json";
        }
        else
        {
            c_Path = Application.persistentDataPath + "/gameCharacterData.json";
            path = Application.persistentDataPath + "/gameData.json";
        }
        LoadData();
    }
    void Start()
    {
    }
    public void LoadData()
    {
        if (File.Exists(path))
        {
            jsonString = File.ReadAllText(path);
            // FromJsonOverwrite keeps the existing instance and leaves fields absent from the file
            // unchanged.
            JsonUtility.FromJsonOverwrite(jsonString, data);
        }
        else
        {
            Debug.Log("No file.");
            // Dispose closes the handle that File.Create returns, so the later WriteAllText in
            // SaveData can open the empty file.
            File.Create(path).Dispose();
            defaultValue();
            fileCreate = true;
        }

        //Character File
        if (File.Exists(c_Path))
        {
            c_JsonString = File.ReadAllText(c_Path);
            JsonUtility.FromJsonOverwrite(c_JsonString, character_Info);
        }
        else
        {
            Debug.Log("No CHaracter file.");
            File.Create(c_Path).Dispose();
            //Default Value
            character_Info.RemoveAds = false;
            // Here fileCreate is still false only when the game data file existed, so a returning
            // player with diamonds gets a target derived from their count.
            if(!fileCreate && data.diamond != 0)
            {
                character_Info.unloackPlayerTargetNo = data.diamond;
                // Raises the target to the next multiple of PlayerUnlockPatternNumber, looking at
                // most 50 values ahead: with 7 diamonds and a pattern of 5 it counts 7, 8, 9 and
                // stops at 10, while 10 itself stays 10.
                for(int i = data.diamond; i < data.diamond + 50; i++)
                {
                    if(i % PlayerUnlockPatternNumber == 0)
                    {
                        break;
                    }
                    character_Info.unloackPlayerTargetNo++;
                }
            }
            else
            {
                character_Info.unloackPlayerTargetNo = PlayerUnlockPatternNumber;
            }
            // Setting this makes a missing character file alone also rewrite both files.
            fileCreate = true;
        }
        if (fileCreate)
        {
            SaveData();
        }
    }
    public void SaveData()
    {
        // fetchData reads GameManager.inst and ViewController.inst, so both must be set whenever
        // SaveData runs, including the first-launch save from Awake.
        fetchData();
        jsonString = JsonUtility.ToJson(data);
        File.WriteAllText(path, jsonString);
        c_JsonString = JsonUtility.ToJson(character_Info);
        File.WriteAllText(c_Path, c_JsonString);
        print("data save");
    }
    void fetchData()
    {
        data.playerNo = GameManager.inst.snakeNumber;
        character_Info.PlayerName_Price_Data = ViewController.inst.shopPopUp.playerName_Price;
    }
    void defaultValue()
    {
        data.diamond = 0;
        data.levelNo = 0;
        data.playerNo = 0;
        data.levelTargetPoint = 25;
        data.checkPointValue = 3;
        data.speedMultiplier = 1.1f;
        data.prevLvlDirection = Vector2.zero;
        data.prevLvlDistance = 0;
        data.patternChangeLevelNo = 25;
        data.isSoundMute = false;
        data.isMusicMute = false;
    }

    private void OnApplicationPause()
    {
        // The first pause callback only clears isFirstTime; every later one saves, logs to
        // Facebook and posts the level to the leaderboard.
        if (!isFirstTime)
        {
            print("applicaltion pause");
            SaveData();
            //FB EVENT
            FacebookHandler.instance.EventDataSave();
            //Leaderboard
            LeaderboardHandler.AddScoreToLeaderboard(LeaderboardHandler.leaderboardID, data.levelNo);
        }
        else
        {
            isFirstTime = false;
        }
    }
    private void OnApplicationQuit()
    {
        print("Application Quit.");
        SaveData();
        //FB EVENT
        FacebookHandler.instance.EventDataSave();
    }
}
[System.Serializable]
public class Player_Info
{
    public int diamond;
    public int levelNo;
    public int playerNo;
    public int levelTargetPoint;
    public int checkPointValue;
    public float speedMultiplier;
    public float prevLvlDistance;
    public Vector3 prevLvlDirection;
    public int patternChangeLevelNo;
    public bool isSoundMute;
    public bool isMusicMute;
}
[System.Serializable]
public class Character_Info
{
   public int unloackPlayerTargetNo;
    public bool RemoveAds;
    public PlayerName_Price PlayerName_Price_Data;
}
