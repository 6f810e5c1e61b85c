using UnityEngine;

/// <summary>
/// Holds the damage overlay and its start place, so a restart can put it back.
/// </summary>
public class ColorManager : MonoBehaviour
{
    public static ColorManager instance;
    public Transform damageEffectOffset;
    public Transform damageEffectStart;

    private void Awake()
    {
        instance = this;
    }
}
