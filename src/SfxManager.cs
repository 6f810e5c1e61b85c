/*
 * Mutes and unmutes groups of sound effects and music by volume, keeping each source's inspector
 * volume as its level when on.
 */
using System;
using UnityEngine;
[Serializable]
public class SoundSettings
{
    public AudioSource audioSource;
    private float defaultVolume;
    public void Init(bool isEnabled)
    {
        // Init must run once before Enable. Until then defaultVolume is 0, so enabling would leave
        // the source silent.
        defaultVolume = audioSource.volume;
        Enable(isEnabled);
    }
    public void Enable(bool isEnabled)
    {
        // Sources keep playing while off; only the volume drops to 0.
        audioSource.volume = isEnabled ? defaultVolume : 0f;
    }
}
public class SfxManager : MonoBehaviour
{
    public static SfxManager Instance
    {
        get { return instance; }
    }
    private static SfxManager instance;
    public SoundSettings[] sounds;
    public SoundSettings[] musics;
    public bool soundEnabled;
    public bool musicEnabled;
    private void Awake()
    {
        instance = this;
        foreach (SoundSettings sound in sounds)
            sound.Init(soundEnabled);
        foreach (SoundSettings music in musics)
            music.Init(musicEnabled);
    }
    public void ChangeState(bool isSoundEnabled, bool isMusicEnabled)
    {
        soundEnabled = isSoundEnabled;
        musicEnabled = isMusicEnabled;
        foreach (SoundSettings sound in sounds)
            sound.Enable(soundEnabled);
        foreach (SoundSettings music in musics)
            music.Enable(musicEnabled);
    }
}
