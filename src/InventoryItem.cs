/*
 * Lists every kind of thing the game identifies by one value: placeable blocks, crafted items,
 * tools, food, nature objects and creatures. ItemInfo, RecipeElement and SavedObject each hold an
 * InventoryItem, so all three share this one numbering. No member sets a value, so each member's
 * value is its position counting from zero, and inserting or reordering members shifts the value
 * of every later one.
 */
using Il2CppDummyDll;
public enum InventoryItem {
	/// <summary>
	/// NONE_HAND is 0, which is the default value of any field of this type, so an unset ItemInfo,
	/// RecipeElement or SavedObject field reads as this member.
	/// </summary>
	[Token(Token = "0x4000195")]
	NONE_HAND,
	[Token(Token = "0x4000196")]
	BLOCK_00_DIRT,
	[Token(Token = "0x4000197")]
	BLOCK_01_SAND,
	[Token(Token = "0x4000198")]
	BLOCK_02_STONE,
	[Token(Token = "0x4000199")]
	BLOCK_03_SNOW,
	[Token(Token = "0x400019A")]
	BLOCK_04_COAL,
	[Token(Token = "0x400019B")]
	BLOCK_05_IRON,
	[Token(Token = "0x400019C")]
	BLOCK_06_GOLD,
	[Token(Token = "0x400019D")]
	BLOCK_07_DIAMOND,
	[Token(Token = "0x400019E")]
	BLOCK_08_WOOD,
	[Token(Token = "0x400019F")]
	BLOCK_09_PLANK,
	[Token(Token = "0x40001A0")]
	BLOCK_10_STAIR_WOOD,
	[Token(Token = "0x40001A1")]
	BLOCK_11_STAIR_STONE,
	[Token(Token = "0x40001A2")]
	BLOCK_12_FENCE_WOOD,
	[Token(Token = "0x40001A3")]
	BLOCK_13_FENCE_STONE,
	[Token(Token = "0x40001A4")]
	BLOCK_14_BRICKS,
	[Token(Token = "0x40001A5")]
	BLOCK_15_GLASS,
	[Token(Token = "0x40001A6")]
	BLOCK_16_ICE,
	/// <summary>
	/// Values come from position, not from the digits in a name. BLOCK_00_DIRT is 1, and
	/// ITEM_01_BED is 18 because the eighteen members NONE_HAND through BLOCK_16_ICE come before
	/// it.
	/// </summary>
	[Token(Token = "0x40001A7")]
	ITEM_01_BED,
	[Token(Token = "0x40001A8")]
	ITEM_02_WORKBENCH,
	[Token(Token = "0x40001A9")]
	ITEM_03_FURNANCE,
	[Token(Token = "0x40001AA")]
	ITEM_04_BONFIRE,
	[Token(Token = "0x40001AB")]
	ITEM_05_CHEST,
	[Token(Token = "0x40001AC")]
	ITEM_06_TORCH,
	[Token(Token = "0x40001AD")]
	ITEM_07_TNT,
	[Token(Token = "0x40001AE")]
	ITEM_08_DOOR,
	[Token(Token = "0x40001AF")]
	ITEM_09_GARDENBED,
	[Token(Token = "0x40001B0")]
	ITEM_10_ORE_COAL,
	[Token(Token = "0x40001B1")]
	ITEM_11_ORE_DIAMOND,
	[Token(Token = "0x40001B2")]
	ITEM_12_INGOT_IRON,
	[Token(Token = "0x40001B3")]
	ITEM_13_INGOT_GOLD,
	[Token(Token = "0x40001B4")]
	ITEM_14_STICK,
	[Token(Token = "0x40001B5")]
	ITEM_15_WOOL,
	[Token(Token = "0x40001B6")]
	INST_01_PICK_WOOD,
	[Token(Token = "0x40001B7")]
	INST_02_AXE_WOOD,
	[Token(Token = "0x40001B8")]
	INST_03_SWORD_WOOD,
	[Token(Token = "0x40001B9")]
	INST_04_PICK_STONE,
	[Token(Token = "0x40001BA")]
	INST_05_AXE_STONE,
	[Token(Token = "0x40001BB")]
	INST_06_SWORD_STONE,
	[Token(Token = "0x40001BC")]
	INST_07_PICK_IRON,
	[Token(Token = "0x40001BD")]
	INST_08_AXE_IRON,
	[Token(Token = "0x40001BE")]
	INST_09_SWORD_IRON,
	[Token(Token = "0x40001BF")]
	INST_10_PICK_DIAMOND,
	[Token(Token = "0x40001C0")]
	INST_11_AXE_DIAMOND,
	[Token(Token = "0x40001C1")]
	INST_12_SWORD_DIAMOND,
	[Token(Token = "0x40001C2")]
	INST_13_BOW,
	[Token(Token = "0x40001C3")]
	INST_14_ARROW,
	[Token(Token = "0x40001C4")]
	FOOD_1_APPLE,
	[Token(Token = "0x40001C5")]
	FOOD_2_MEAT,
	[Token(Token = "0x40001C6")]
	FOOD_3_MEAT_FRIED,
	[Token(Token = "0x40001C7")]
	FOOD_4_APPLE_MAGIC,
	[Token(Token = "0x40001C8")]
	FOOD_5_FISH,
	[Token(Token = "0x40001C9")]
	FOOD_6_FISH_FRIED,
	[Token(Token = "0x40001CA")]
	FOOD_7_CARROT,
	[Token(Token = "0x40001CB")]
	FOOD_8_POTATO,
	[Token(Token = "0x40001CC")]
	FOOD_9_WHEAT,
	[Token(Token = "0x40001CD")]
	FOOD_10_BREAD,
	[Token(Token = "0x40001CE")]
	FOOD_11_EGG,
	[Token(Token = "0x40001CF")]
	FOOD_12_SOUP_VEG,
	[Token(Token = "0x40001D0")]
	FOOD_13_SOUP_MEAT,
	/// <summary>
	/// The later blocks begin at 60, after FOOD_13_SOUP_MEAT. Blocks, items and the other groups
	/// therefore do not sit in single unbroken ranges, so a category cannot be found by checking a
	/// value against a first and last member.
	/// </summary>
	[Token(Token = "0x40001D1")]
	BLOCK_17_PLATFORM_WOOD,
	[Token(Token = "0x40001D2")]
	BLOCK_18_PLATFORM_STONE,
	[Token(Token = "0x40001D3")]
	BLOCK_19_LUCKY,
	[Token(Token = "0x40001D4")]
	ITEM_16_STAR,
	[Token(Token = "0x40001D5")]
	ITEM_17_ARMOR_HAT,
	[Token(Token = "0x40001D6")]
	ITEM_18_ARMOR_BODY,
	[Token(Token = "0x40001D7")]
	NATURE_GL_GRASS,
	[Token(Token = "0x40001D8")]
	NATURE_GL_TREE1,
	[Token(Token = "0x40001D9")]
	NATURE_GL_TREE2,
	[Token(Token = "0x40001DA")]
	NATURE_SL_GRASS,
	[Token(Token = "0x40001DB")]
	NATURE_SL_TREE1,
	[Token(Token = "0x40001DC")]
	NATURE_SL_TREE2,
	[Token(Token = "0x40001DD")]
	NATURE_SN_GRASS,
	[Token(Token = "0x40001DE")]
	NATURE_SN_TREE1,
	[Token(Token = "0x40001DF")]
	NATURE_SN_TREE2,
	[Token(Token = "0x40001E0")]
	NATURE_DL_GRASS,
	[Token(Token = "0x40001E1")]
	NATURE_DL_TREE1,
	[Token(Token = "0x40001E2")]
	NATURE_DL_TREE2,
	/// <summary>
	/// Creatures share the same numbering as inventory things, and MOB_PLAYER is 78.
	/// </summary>
	[Token(Token = "0x40001E3")]
	MOB_PLAYER,
	[Token(Token = "0x40001E4")]
	MOB_ZOMBIE,
	[Token(Token = "0x40001E5")]
	MOB_SKELETON,
	[Token(Token = "0x40001E6")]
	MOB_SPIDER,
	[Token(Token = "0x40001E7")]
	MOB_BLACK,
	[Token(Token = "0x40001E8")]
	MOB_CHICKEN,
	[Token(Token = "0x40001E9")]
	MOB_SHEEP,
	[Token(Token = "0x40001EA")]
	MOB_COW,
	[Token(Token = "0x40001EB")]
	ITEM_COIN,
	[Token(Token = "0x40001EC")]
	BLOCK_OS_RAFT,
	[Token(Token = "0x40001ED")]
	ITEM_OS_ROPE,
	[Token(Token = "0x40001EE")]
	BLOCK_OS_NET,
	[Token(Token = "0x40001EF")]
	ITEM_OS_LEAF,
	/// <summary>
	/// MOB_OS_SHARK is the last member, at 91, for 92 members in all. Adding new members at the end
	/// leaves every existing value unchanged.
	/// </summary>
	[Token(Token = "0x40001F0")]
	MOB_OS_SHARK
}
