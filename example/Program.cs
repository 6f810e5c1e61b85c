// The start: builds the level's scene as the host (Unity) would load it, then runs its frames and
// prints what the game does. Usage: dotnet run --project example [seconds]
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        float seconds = args.Length > 0 ? float.Parse(args[0], System.Globalization.CultureInfo.InvariantCulture) : 150f;
        const float frame = 0.02f;
        Level level = Level.Build();
        Debug.Log("Level built; saved preferences in " + PlayerPrefs.path);
        for (int i = 1; i * frame <= seconds; i++)
        {
            Host.Frame(frame);
            if (i % 500 == 0)
                Debug.Log(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "game time {0:F0} s, {1}, sun {2:F2}, player health {3}, inventory {4} stacks, one-block phase {5}, mobs {6}",
                    level.game.gameTime, level.graphics.dayState, RenderSettings.sun.intensity, level.player.vitals.health,
                    Inventory.Instance.items.Count, level.oneBlock.phaseId, level.game.mobs.Count));
        }
    }
}
