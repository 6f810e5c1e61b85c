/// <summary>
/// Two-valued state telling whether the game is in day or night.
/// </summary>
public enum DayState
{
	DAY,
	NIGHT
}
