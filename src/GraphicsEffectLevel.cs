/// <summary>
/// Three-step quality level for graphics effects: low, mid and high.
/// </summary>
public enum GraphicsEffectLevel
{
	LOW,
	MID,
	HIGH
}
