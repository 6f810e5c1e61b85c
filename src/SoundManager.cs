using System.Collections;
using UnityEngine;
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance
    {
        get;
    }
    private static SoundManager instance;
    public AudioSource sndClick;
    public AudioSource sndEndGame;
    public AudioSource sndWeatherRain;
    public AudioSource sndCraft;
    public AudioSource sndBuild;
    public AudioSource sndBroke;
    /// <summary>
    /// Two separate player-damage sources are held.
    /// </summary>
    public AudioSource sndPlayerDamage1;
    public AudioSource sndPlayerDamage2;
    public AudioSource sndOpenUi;
    public AudioSource sndCloseUi;
    public AudioSource sndPlayerAction;
    public AudioSource sndPlayerActionInst;
    public AudioSource sndAddCoins;
    /// <summary>
    /// Day and night music use separate sources.
    /// </summary>
    public AudioSource musicDay;
    public AudioSource musicNight;
    private void Awake()
    {
    }
    /// <summary>
    /// When isEnabled is omitted, true is passed.
    /// </summary>
    public void PlaySound(GlobalSound snd, bool isEnabled = true)
    {
    }
    public void PlaySndClick()
    {
    }
    public void PlaySndOpenUi()
    {
    }
    public void PlaySndCloseUi()
    {
    }
    public void PlaySndPlayerAction()
    {
    }
    public void PlaySndPlayerActionInst()
    {
    }
    public void PlaySndCraftFinish()
    {
    }
    /// <summary>
    /// Returns an IEnumerator, so it runs only when passed to StartCoroutine.
    /// </summary>
    private IEnumerator SndCraftC()
    {
        return default;
    }
    public void PlaySndPlayerHurt()
    {
    }
}
