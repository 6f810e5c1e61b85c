/*
 * Two mob behaviours, where NORMAL is 0 and so is the default value.
 */
using Il2CppDummyDll;
public enum MobBehaviourType {
	[Token(Token = "0x40000AF")]
	NORMAL,
	[Token(Token = "0x40000B0")]
	AGRESSIVE
}
