/*
 * Plays sound effects as one-shots on one audio source and background music on another, restoring
 * and recording each mute choice in the game's saved data.
 */
using UnityEngine;

public class SoundManager : Singleton<SoundManager>
{
    [SerializeField] private AudioSource myAudioSource;
    [SerializeField] private AudioSource bgAudioSource;

    [SerializeField] AudioClip tapSound, btnPress, powerCollect, powerTimeOut, gameOver, popUpOpen, bgSound, diamondCollect;

    // Start is called before the first frame update
    void Start()
    {
        // The saved mute choices apply from the start, and the background music plays.
        myAudioSource.mute = GameManager.inst.DM.data.isSoundMute;
        bgAudioSource.mute = GameManager.inst.DM.data.isMusicMute;
        bgAudioSource.clip = bgSound;
        bgAudioSource.Play();
    }

    
    public void PlayTapSound()
    {
        // PlayOneShot lets clips overlap instead of replacing the source's clip, so rapid taps
        // don't cut each other off.
        myAudioSource.PlayOneShot(tapSound);
    }

    public void PlayBtnPress()
    {
        myAudioSource.PlayOneShot(btnPress);
    }

    public void PlayPowerCollect()
    {
        myAudioSource.PlayOneShot(powerCollect);
    }

    public void PlayPowerTimeOut()
    {
        myAudioSource.PlayOneShot(powerTimeOut);
    }

    public void PlayGameOver()
    {
        myAudioSource.PlayOneShot(gameOver);
    }

    public void PlayPopUpOpen()
    {
        myAudioSource.PlayOneShot(popUpOpen);
    }

    public void PlayDiamondCollect()
    {
        myAudioSource.PlayOneShot(diamondCollect);
    }

    public void SoundMute(bool isMute)
    {
        myAudioSource.mute = isMute;
        // Only the in-memory flag changes here. It reaches storage when DataManager.SaveData runs,
        // as it does on game over.
        GameManager.inst.DM.data.isSoundMute = isMute;
    }

    public void MusicMute(bool isMute)
    {
        bgAudioSource.mute = isMute;
        GameManager.inst.DM.data.isMusicMute = isMute;
    }
}
