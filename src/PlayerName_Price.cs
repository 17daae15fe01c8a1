using System;

/// <summary>
/// The shop's snakes by number: name, price in diamonds and whether it is unlocked. Saved as
/// Character_Info.PlayerName_Price_Data.
/// </summary>
[Serializable]
public class PlayerName_Price
{
    public string[] playerName;
    public int[] price;
    public bool[] isUnlocked;
}
