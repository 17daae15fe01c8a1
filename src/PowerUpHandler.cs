using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PowerUpHandler : Singleton<PowerUpHandler>
{
    public static event Action<Vector2, int, Vector2> OnSetDotPosition;

    /// <summary>
    /// Display positions indexed by PowerUpName, where collected items fly to.
    /// </summary>
    public Transform[] PowerUpDispPos;
    public float PowerUpDuration;
    public PowerUpName currentPower = PowerUpName.None;

    [SerializeField]
    TextMeshProUGUI diamondsCountText;
    [SerializeField]
    Image[] powerUpSlots;

    void Start()
    {
        DisplayDiamondsCount();
    }

    public void DisplayDiamondsCount()
    {
        diamondsCountText.text = GameManager.inst.DM.data.diamond.ToString();
    }

    public void ResSetImages()
    {
        foreach (Image slot in powerUpSlots)
        {
            slot.enabled = false;
        }
        currentPower = PowerUpName.None;
    }

    /// <summary>
    /// Hands the second dot's position to the point of level lvl through OnSetDotPosition.
    /// </summary>
    public void SetDotPosition(Vector2 pos, int lvl, Vector2 curPos)
    {
        OnSetDotPosition?.Invoke(pos, lvl, curPos);
    }
}
