/*
 * Three recipe locations, where HAND is 0 and so is the default for unset fields.
 */
using Il2CppDummyDll;
public enum RecipeLocation
{
	[Token(Token = "0x4000241")]
	HAND,
	[Token(Token = "0x4000242")]
	WORKBENCH,
	[Token(Token = "0x4000243")]
	FURNANCE
}
