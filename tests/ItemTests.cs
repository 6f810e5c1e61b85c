/*
 * Checks the item side of a level built by Scene.New: inventory stacking and its info messages,
 * item wear, crafting at the workbench and furnace, and moving items between a chest and the
 * inventory. The game is driven only through public calls, button onClick events and Scene.Run,
 * which advances time so timed UI and deferred destroys can happen before the asserts.
 * Inventory.Instance, ItemManager.Instance and TooltipTextManager.instance are read after
 * Scene.New, so the asserts see the state of that level.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ItemTests
{
    [Fact]
    public void Inventory_stacks_adds_and_removes_with_messages_that_vanish()
    {
        Level level = Scene.New();
        Inventory inventory = Inventory.Instance;
        inventory.Add(InventoryItem.BLOCK_00_DIRT, true);
        inventory.Add(InventoryItem.BLOCK_00_DIRT, true);
        inventory.Add(InventoryItem.INST_01_PICK_WOOD, false);
        inventory.Add(InventoryItem.INST_01_PICK_WOOD, false);
        // Dirt stacks and the pickaxe does not: the two dirt adds make one element of count 2, and
        // each pickaxe takes its own element, giving 3 elements.
        Assert.Equal(3, inventory.items.Count);
        Assert.Equal(2, inventory.items[0].count);

        inventory.Remove(ItemManager.Instance.GetItem(InventoryItem.BLOCK_00_DIRT), true);
        Assert.Equal(1, inventory.Count(InventoryItem.BLOCK_00_DIRT));
        UIInfoMenu info = level.ui.infoMenu;
        // Three messages match the three calls passed true (two adds and this remove); the calls
        // passed false add none.
        Assert.Equal(3, info.msgs.Count);
        Assert.Equal("Dirt", TooltipTextManager.instance.titleText.text);

        // Element 0 is the remaining dirt stack, so this takes dirt to 0; passed false, it adds no
        // message.
        inventory.Remove(inventory.items[0].item, false);
        Assert.Equal(0, inventory.Count(InventoryItem.BLOCK_00_DIRT));
        // 2.5 s lets every message expire; both the message list and the UI children under
        // transformParentMsg must be gone.
        Scene.Run(2.5f);
        Assert.Empty(info.msgs);
        Assert.Equal(0, info.transformParentMsg.childCount);
    }

    [Fact]
    public void Items_wear_on_use_and_copies_stand_alone()
    {
        Scene.New();
        Item catalogue = ItemManager.Instance.GetItem(InventoryItem.INST_01_PICK_WOOD);
        Item pickaxe = catalogue.GetItemCopy();
        // The copy starts at the catalogue's 20 health; 19 uses leave it standing and the 20th
        // destroys it, while the catalogue entry keeps its full 20, so wear on a copy does not
        // reach the catalogue.
        for (int i = 0; i < 19; i++) pickaxe.Use();
        Assert.False(pickaxe.IsDestroy());
        pickaxe.Use();
        Assert.True(pickaxe.IsDestroy());
        Assert.Equal(20f, catalogue.health);
        Assert.False(catalogue.IsDestroy());

        Item once = ItemManager.Instance.GetItem(InventoryItem.FOOD_5_FISH).GetItemCopy();
        // With isOnce set, a single use is enough to destroy the item.
        once.isOnce = true;
        once.Use();
        Assert.True(once.IsDestroy());
    }

    [Fact]
    public void Crafting_at_the_workbench_needs_the_ingredients_and_each_tab_holds_its_location()
    {
        Level level = Scene.New();
        UICraftMenu menu = level.ui.craftMenu;
        level.workbench.Activate();
        // One short step lets the opened menu show; the block tab lists one recipe and the
        // instrument tab three.
        Scene.Run(0.05f);
        Assert.True(menu.panel.activeSelf);
        Assert.Equal(1, menu.contentTabBlock.childCount);
        Assert.Equal(3, menu.contentTabInst.childCount);
        // Each tab's content sits two levels below the panel that is shown, so the grandparent's
        // active flag tells which tab is open, and OpenTab hides the others.
        Assert.True(menu.contentTabBlock.parent.parent.gameObject.activeSelf);
        Assert.False(menu.contentTabFood.parent.parent.gameObject.activeSelf);
        menu.OpenTab((int)RecipeType.FOOD);
        Assert.True(menu.contentTabFood.parent.parent.gameObject.activeSelf);
        Assert.False(menu.contentTabBlock.parent.parent.gameObject.activeSelf);

        DetailsView raft = menu.contentTabBlock.GetChild(0).GetComponent<DetailsView>();
        Assert.Equal("Raft", raft.nameText.text);
        raft.btn.onClick.Invoke();
        Assert.Equal("Raft", menu.recipeText.text);
        // Crafting with an empty inventory yields nothing.
        menu.craftBtn.onClick.Invoke();
        Assert.Equal(0, Inventory.Instance.Count(InventoryItem.BLOCK_OS_RAFT));

        Inventory.Instance.Add(InventoryItem.BLOCK_09_PLANK, false);
        Inventory.Instance.Add(InventoryItem.ITEM_OS_ROPE, false);
        Inventory.Instance.Add(InventoryItem.ITEM_OS_ROPE, false);
        // One plank with two ropes is still short, and the failed craft consumes nothing: the
        // plank stays at 1.
        menu.craftBtn.onClick.Invoke();
        Assert.Equal(0, Inventory.Instance.Count(InventoryItem.BLOCK_OS_RAFT));
        Assert.Equal(1, Inventory.Instance.Count(InventoryItem.BLOCK_09_PLANK));

        Inventory.Instance.Add(InventoryItem.BLOCK_09_PLANK, false);
        // With two planks and two ropes the raft is made, every ingredient goes to 0 and the craft
        // sound starts.
        menu.craftBtn.onClick.Invoke();
        Assert.Equal(1, Inventory.Instance.Count(InventoryItem.BLOCK_OS_RAFT));
        Assert.Equal(0, Inventory.Instance.Count(InventoryItem.BLOCK_09_PLANK));
        Assert.Equal(0, Inventory.Instance.Count(InventoryItem.ITEM_OS_ROPE));
        Assert.True(SoundManager.Instance.sndCraft.isPlaying);

        // Giving planks a sprite shows whether the ingredient slots take sprites from the
        // catalogue: item tab child 2 fills slot 1, and switching to the Chest recipe leaves slot
        // 1 with no sprite rather than the earlier one.
        ItemManager.Instance.GetItem(InventoryItem.BLOCK_09_PLANK).sprite = new Sprite();
        menu.OpenTab((int)RecipeType.ITEM);
        menu.contentTabItem.GetChild(2).GetComponent<DetailsView>().btn.onClick.Invoke();
        Assert.NotNull(menu.recipeElemnts[1].GetComponent<Image>().sprite);
        menu.contentTabItem.GetChild(1).GetComponent<DetailsView>().btn.onClick.Invoke();
        Assert.Equal("Chest", menu.recipeText.text);
        Assert.Null(menu.recipeElemnts[1].GetComponent<Image>().sprite);

        // The furnace reuses the same menu with its own title, and its food tab lists only fried
        // fish.
        level.furnace.Activate();
        Scene.Run(0.05f);
        Assert.Equal("Печь", menu.titleText.text);
        Assert.Equal("Fried fish", menu.contentTabFood.GetChild(0).GetComponent<DetailsView>().nameText.text);
        Assert.Equal(1, menu.contentTabFood.childCount);
    }

    [Fact]
    public void Chest_takes_items_and_gives_them_back_and_a_full_chest_refuses()
    {
        Level level = Scene.New();
        UIChestManager chestUi = level.ui.chestManager;
        // Two wood go in, so the third transfer below finds the inventory empty and the chest
        // stays at two.
        Inventory.Instance.Add(InventoryItem.BLOCK_08_WOOD, false);
        Inventory.Instance.Add(InventoryItem.BLOCK_08_WOOD, false);
        level.chest.Activate();
        Assert.True(chestUi.panel.activeSelf);
        Assert.Same(level.chest.chest, chestUi.selectedChest);

        chestUi.selectedIdInventory = 0;
        chestUi.AddToChestFromInventory();
        chestUi.AddToChestFromInventory();
        chestUi.AddToChestFromInventory();
        Assert.Equal(new[] { InventoryItem.BLOCK_08_WOOD, InventoryItem.BLOCK_08_WOOD }, level.chest.chest.inventoryItems);
        Assert.Empty(Inventory.Instance.items);
        // A short step refreshes the chest view, which shows both wood as one element with count
        // "2".
        Scene.Run(0.05f);
        Assert.Equal("2", chestUi.contentChest.GetChild(0).GetComponent<DetailsView>().againText.text);

        // Clicking a chest element shows its item in the tooltip; AddToInventoryFromChest then
        // moves one wood back.
        chestUi.contentChest.GetChild(0).GetComponent<DetailsView>().btn.onClick.Invoke();
        Assert.Equal("Wood", TooltipTextManager.instance.titleText.text);
        chestUi.AddToInventoryFromChest();
        Assert.Equal(1, Inventory.Instance.Count(InventoryItem.BLOCK_08_WOOD));
        Assert.Single(level.chest.chest.inventoryItems);

        // With maxCount 1 and one item already inside, the chest refuses and the wood stays in the
        // inventory.
        level.chest.chest.maxCount = 1;
        chestUi.selectedIdInventory = 0;
        chestUi.AddToChestFromInventory();
        Assert.Single(level.chest.chest.inventoryItems);
        Assert.Equal(1, Inventory.Instance.Count(InventoryItem.BLOCK_08_WOOD));

        // The second take finds the chest empty and changes nothing, leaving two wood in the
        // inventory.
        chestUi.AddToInventoryFromChest();
        chestUi.AddToInventoryFromChest();
        Assert.Empty(level.chest.chest.inventoryItems);
        Assert.Equal(2, Inventory.Instance.Count(InventoryItem.BLOCK_08_WOOD));
    }
}
