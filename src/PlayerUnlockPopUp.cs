/*
 * Opens the unlock popup: shows the name of the snake numbered GameManager.inst.newUnlockSnakeNo,
 * then plays the open sound.
 */
using UnityEngine;
using TMPro;

public class PlayerUnlockPopUp : MonoBehaviour
{
    [SerializeField]
    GameObject popUpPanel;
    [SerializeField]
    TextMeshProUGUI snakeNameText;

    public void PlayerUnlockPopUpScreenShow()
    {
        snakeNameText.text = ViewController.inst.shopPopUp.playerName_Price.playerName[GameManager.inst.newUnlockSnakeNo];
        popUpPanel.SetActive(true);
        SoundManager.inst.PlayPopUpOpen();
    }
}
