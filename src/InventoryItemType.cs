/*
 * Five broad item categories, where NONE is 0, the default for unset fields.
 */
using Il2CppDummyDll;
public enum InventoryItemType
{
	[Token(Token = "0x400018F")]
	NONE,
	[Token(Token = "0x4000190")]
	BLOCK,
	[Token(Token = "0x4000191")]
	FOOD,
	[Token(Token = "0x4000192")]
	INSTRUMENT,
	[Token(Token = "0x4000193")]
	ITEM
}
