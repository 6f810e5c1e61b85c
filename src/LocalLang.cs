/*
 * Two languages, where RU is 0 and so is the default for unset fields.
 */
using Il2CppDummyDll;
public enum LocalLang
{
	[Token(Token = "0x40001FA")]
	RU,
	[Token(Token = "0x40001FB")]
	EN
}
