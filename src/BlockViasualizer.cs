using UnityEngine;

/// <summary>
/// The block preview that a mob may carry as a child; it goes at once when the mob is removed.
/// </summary>
public class BlockViasualizer : MonoBehaviour
{
}
