/*
 * Three weather kinds, where NORMAL is 0 and so is the default value.
 */
using Il2CppDummyDll;
public enum WeatherType {
	[Token(Token = "0x400003B")]
	NORMAL,
	[Token(Token = "0x400003C")]
	RAIN,
	[Token(Token = "0x400003D")]
	SNOW
}
