using System;
using UnityEngine;
/// <summary>
/// Serializable so each entry's AudioSource can be set in the inspector arrays.
/// </summary>
[Serializable]
public class SoundSettings
{
    public AudioSource audioSource;
    private float defaultVolume;
    public void Init(bool isEnabled)
    {
    }
    public void Enable(bool isEnabled)
    {
    }
}
public class SfxManager : MonoBehaviour
{
    public static SfxManager Instance
    {
        get;
    }
    private static SfxManager instance;
    public SoundSettings[] sounds;
    public SoundSettings[] musics;
    public bool soundEnabled;
    public bool musicEnabled;
    private void Awake()
    {
    }
    /// <summary>
    /// Sound and music are switched by separate flags.
    /// </summary>
    public void ChangeState(bool isSoundEnabled, bool isMusicEnabled)
    {
    }
}
