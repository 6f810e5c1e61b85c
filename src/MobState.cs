/*
 * Five mob states from STAY to DIE, where STAY is 0 and so is the default.
 */
using Il2CppDummyDll;
public enum MobState {
	[Token(Token = "0x40000B2")]
	STAY,
	[Token(Token = "0x40000B3")]
	WALK,
	[Token(Token = "0x40000B4")]
	RUN,
	[Token(Token = "0x40000B5")]
	ATTACK,
	[Token(Token = "0x40000B6")]
	DIE
}
