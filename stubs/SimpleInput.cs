// Stand-in for the SimpleInput touch controls asset (not the asset): the touchpad and the on-screen
// axes and buttons, whose values the host feeds.
using System.Collections.Generic;
using UnityEngine;

namespace SimpleInputNamespace
{
    public class Touchpad : MonoBehaviour
    {
        public Vector2 Value;
    }
}

public static class SimpleInput
{
    static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
    static readonly HashSet<string> buttons = new HashSet<string>();
    public static void SetAxis(string name, float value) => axes[name] = value;
    public static void SetButton(string name, bool isDown) { if (isDown) buttons.Add(name); else buttons.Remove(name); }
    public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0f;
    public static bool GetButton(string name) => buttons.Contains(name);
}
