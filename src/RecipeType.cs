/*
 * Numbering starts at BLOCK = 1, so FOOD is 4 and the default value 0 matches no member.
 */
using Il2CppDummyDll;
public enum RecipeType
{
	[Token(Token = "0x400023C")]
	BLOCK = 1,
	[Token(Token = "0x400023D")]
	ITEM,
	[Token(Token = "0x400023E")]
	INST,
	[Token(Token = "0x400023F")]
	FOOD
}
