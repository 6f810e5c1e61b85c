/*
 * Plays the scene's audio sources through a singleton set in Awake, either by GlobalSound value in
 * PlaySound or through one method per sound. Crafting runs a coroutine on this component that
 * chains the craft and coin sounds, and the hurt sound picks one of two sources at random.
 */
using System.Collections;
using UnityEngine;
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance
    {
        get { return instance; }
    }
    private static SoundManager instance;
    public AudioSource sndClick;
    public AudioSource sndEndGame;
    public AudioSource sndWeatherRain;
    public AudioSource sndCraft;
    public AudioSource sndBuild;
    public AudioSource sndBroke;
    public AudioSource sndPlayerDamage1;
    public AudioSource sndPlayerDamage2;
    public AudioSource sndOpenUi;
    public AudioSource sndCloseUi;
    public AudioSource sndPlayerAction;
    public AudioSource sndPlayerActionInst;
    public AudioSource sndAddCoins;
    public AudioSource musicDay;
    public AudioSource musicNight;
    private void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// When isEnabled is omitted, true is passed. false stops the sound.
    /// </summary>
    public void PlaySound(GlobalSound snd, bool isEnabled = true)
    {
        AudioSource source;
        switch (snd)
        {
            case GlobalSound.SND_CLICK: source = sndClick; break;
            case GlobalSound.SND_ENDGAME: source = sndEndGame; break;
            case GlobalSound.SND_WEATHERRAIN: source = sndWeatherRain; break;
            case GlobalSound.SND_CRAFT: source = sndCraft; break;
            case GlobalSound.SND_BUILD: source = sndBuild; break;
            case GlobalSound.SND_BROKE: source = sndBroke; break;
            case GlobalSound.MUSIC_DAY: source = musicDay; break;
            // Any value not listed above plays or stops musicNight.
            default: source = musicNight; break;
        }
        if (isEnabled)
            source.Play();
        else
            source.Stop();
    }
    /// <summary>
    /// sndOpenUi, sndCloseUi, sndPlayerAction, sndPlayerActionInst and the damage sources are
    /// reached only through these methods, not through PlaySound.
    /// </summary>
    public void PlaySndClick()
    {
        sndClick.Play();
    }
    public void PlaySndOpenUi()
    {
        sndOpenUi.Play();
    }
    public void PlaySndCloseUi()
    {
        sndCloseUi.Play();
    }
    public void PlaySndPlayerAction()
    {
        sndPlayerAction.Play();
    }
    public void PlaySndPlayerActionInst()
    {
        sndPlayerActionInst.Play();
    }
    public void PlaySndCraftFinish()
    {
        // The coroutine belongs to this component, so deactivating its GameObject or destroying it
        // stops the chain before the coin sound.
        StartCoroutine(SndCraftC());
    }
    /// <summary>
    /// Returns an IEnumerator, so it runs only when passed to StartCoroutine. The add sound follows
    /// once the craft sound has finished.
    /// </summary>
    private IEnumerator SndCraftC()
    {
        sndCraft.Play();
        // isPlaying is polled once per frame. A Stop on sndCraft elsewhere ends the wait early,
        // and the coin sound still plays.
        while (sndCraft.isPlaying)
            yield return null;
        sndAddCoins.Play();
    }
    public void PlaySndPlayerHurt()
    {
        // Random.Range with ints excludes the upper bound, so this gives 0 or 1 with even odds.
        if (Random.Range(0, 2) == 0)
            sndPlayerDamage1.Play();
        else
            sndPlayerDamage2.Play();
    }
}
