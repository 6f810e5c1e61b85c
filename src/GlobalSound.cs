/// <summary>
/// Sound identifiers; effects count up from zero and music entries start at 100.
/// </summary>
public enum GlobalSound
{
	SND_CLICK,
	SND_ENDGAME,
	SND_WEATHERRAIN,
	SND_CRAFT,
	SND_BUILD,
	SND_BROKE,
	MUSIC_DAY = 100,
	MUSIC_NIGHT
}
