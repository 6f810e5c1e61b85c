using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scenes share the engine stand-in's static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Builds the example's level afresh, with its own preferences file, and runs its frames.
public static class Scene
{
    public static Level New(Action beforeBuild = null)
    {
        Host.Reset();
        Input.ResetInput();
        Application.platform = RuntimePlatform.LinuxPlayer;
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid() + ".json");
        beforeBuild?.Invoke();
        Level level = Level.Build();
        Run(0.1f);
        return level;
    }

    /// The same preferences, a new run of the level.
    public static Level Restart()
    {
        string path = PlayerPrefs.path;
        return New(() => PlayerPrefs.path = path);
    }

    public static void Run(float seconds) => Host.Run(Mathf.CeilToInt(seconds / 0.02f));

    /// A key pressed for a few frames and let go, as a player would.
    public static void Press(KeyCode key)
    {
        Input.SetKey(key, true);
        Run(0.06f);
        Input.SetKey(key, false);
        Run(0.06f);
    }
}
