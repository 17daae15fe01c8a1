using System;
using UnityEngine;

public class ShopPopUp : MonoBehaviour
{
    public PlayerName_Price playerName_Price;

    void Start()
    {
        // DataManager has loaded the saved unlocks, or saved these defaults when it made the file.
        playerName_Price = GameManager.inst.DM.character_Info.PlayerName_Price_Data;
    }

    public bool AllPlayerIsUnlocked()
    {
        return Array.TrueForAll(playerName_Price.isUnlocked, unlocked => unlocked);
    }

    /// <summary>
    /// Unlocks the first locked snake and returns its number, or -1 when all are unlocked.
    /// </summary>
    public int UnlockPlayer()
    {
        int no = Array.IndexOf(playerName_Price.isUnlocked, false);
        if (no >= 0)
            playerName_Price.isUnlocked[no] = true;
        return no;
    }
}
