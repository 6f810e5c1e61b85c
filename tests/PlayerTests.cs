/*
 * Plays the example level through its player the way a person would, setting keys and mouse axes
 * and advancing 0.02 s frames, then reads back positions, health, inventory and UI. Each test
 * starts from Scene.New, so nothing carries over between tests. Most tests follow one order: place
 * or aim the player, press through Scene.Press, let Scene.Run bring the effect in, then assert.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayerTests
{
    /// Puts the player so that its eyes look straight along +z at the given height.
    static void Stand(Level level, float x, float eyeY, float z)
    {
        // The transform sits 0.6 below the eyes, so eyeY 0.8 puts it at y 0.2.
        level.player.transform.position = new Vector3(x, eyeY - 0.6f, z);
        Scene.Run(0.04f);
    }

    [Fact]
    public void A_tree_hit_with_the_pickaxe_drops_its_wood_and_the_pickaxe_wears()
    {
        Level level = Scene.New();
        // With the pickaxe held, a swing wears it down; an empty inventory falls back to the bare
        // hand.
        Inventory.Instance.Add(InventoryItem.INST_01_PICK_WOOD, false);
        Stand(level, -2, 0.8f, -2);
        Scene.Press(KeyCode.Mouse0);
        Assert.Equal(2f, level.tree.GetItemInfo().health);
        Assert.True(level.ui.damageInfo.panel.activeSelf);
        Assert.Equal("Wood", level.ui.damageInfo.itemName.text);
        Assert.Equal(2f, level.ui.damageInfo.itemHealthSlider.value);

        // The second hit destroys the tree into three wood drops and leaves the pickaxe at 18, one
        // point per hit, as 19 after a single hit in the TNT test shows.
        Scene.Press(KeyCode.Mouse0);
        Assert.True(level.tree == null);
        Assert.Equal(3, System.Array.FindAll(Object.FindObjectsOfType<CollectableObject>(), c => c.name == "Wood drop(Clone)").Length);
        Assert.Equal(18f, Inventory.Instance.items[0].item.health);
    }

    [Fact]
    public void The_mouse_turns_the_player_and_tilts_its_view_keys_walk_it_where_it_faces_and_a_jump_lands_back()
    {
        Level level = Scene.New();
        Transform player = level.player.transform;
        Vector3 start = player.position;
        Input.SetAxis("Mouse X", 9f);
        Scene.Run(0.1f);
        // Each axis is zeroed before the next is set, so the two turns don't mix.
        Input.SetAxis("Mouse X", 0f);
        Input.SetAxis("Mouse Y", -30f);
        Scene.Run(0.1f);
        Input.SetAxis("Mouse Y", 0f);
        Scene.Run(0.04f);
        // A yaw of 90 faces +x; the camera, pitched 80 degrees down, has a forward y of -sin 80° ≈
        // -0.985 and still leans toward +x.
        Assert.Equal(90f, player.eulerAngles.y, 2);
        Assert.Equal(Mathf.Sin(80f * Mathf.Deg2Rad), -level.camera.transform.forward.y, 3);
        Assert.True(level.camera.transform.forward.x > 0f);

        Input.SetKey(KeyCode.W, true);
        Scene.Run(1f);
        Input.SetKey(KeyCode.W, false);
        Scene.Run(0.04f);
        // One second of W while facing +x moves the player by walkSpeed along x and not at all
        // along z.
        Assert.Equal(start.x + level.player.walkSpeed, player.position.x, 3);
        Assert.Equal(start.z, player.position.z, 3);

        Scene.Press(KeyCode.Space);
        Assert.True(player.position.y > start.y + 0.3f);
        Scene.Run(1f);
        Assert.Equal(start.y, player.position.y);
    }

    [Fact]
    public void Fire_swings_the_hand_and_a_used_up_pickaxe_gives_way_to_the_bare_hand()
    {
        Level level = Scene.New();
        Inventory.Instance.Add(InventoryItem.INST_01_PICK_WOOD, false);
        // With health 1 the first swing uses the pickaxe up, yet it still hits: the tree shows 2,
        // as after one hit in the first test.
        Inventory.Instance.items[0].item.health = 1f;
        Stand(level, -2, 0.8f, -2);
        Scene.Press(KeyCode.Mouse0);
        Assert.True(level.player.GetComponentInChildren<PlayerHandBlob>().anim.isPlaying);
        Assert.Equal(2f, level.tree.GetItemInfo().health);
        Assert.Empty(Inventory.Instance.items);
        Assert.IsType<InstrumentHand>(level.player.GetComponentInChildren<IInstrument>());

        // The bare hand's swing leaves the tree unhurt.
        Scene.Press(KeyCode.Mouse0);
        Assert.Equal(2f, level.tree.GetItemInfo().health);
    }

    [Fact]
    public void A_bow_s_arrow_flies_to_a_far_enemy_before_it_knocks_it_back_turned_by_its_angles()
    {
        Level level = Scene.New();
        level.player.GetComponentInChildren<InstrumentTest1>().Show(false);
        // includeInactive finds the hidden bow so it can be shown in place of the default tool.
        level.player.GetComponentInChildren<InstrumentBow>(true).Show(true);
        Rigidbody zombie = level.zombie.GetComponent<Rigidbody>();
        Stand(level, 7.6f, 1.1f, -22);
        Scene.Press(KeyCode.Mouse0);
        // Just after the shot the zombie is unmoved; the knock-back waits for the arrow's flight,
        // stepped 0.02 s at a time for at most 20 steps.
        Assert.NotNull(Object.FindObjectOfType<Arrow>());
        Assert.Equal(Vector3.zero, zombie.velocity);
        for (int i = 0; i < 20 && Object.FindObjectOfType<Arrow>() != null; i++) Scene.Run(0.02f);
        Assert.Equal(Vector3.forward * 10f, zombie.velocity);
        Assert.Equal(Quaternion.Euler(15f, 90f, 0f) * Vector3.forward, zombie.transform.rotation * Vector3.forward);
    }

    [Fact]
    public void A_miss_only_runs_the_tool_timer()
    {
        Level level = Scene.New();
        // Turned 180 degrees, the player swings at nothing, so only the timer runs.
        level.player.transform.rotation = Quaternion.Euler(0, 180, 0);
        var pickaxe = level.player.GetComponentInChildren<InstrumentTest1>();
        Assert.True(pickaxe.Use());
        // Use starts the timer at the full delay, fails while it runs, and works again after 0.6
        // s.
        Assert.Equal(pickaxe.GetDelay(), pickaxe.GetTimer());
        Assert.False(pickaxe.Use());
        Scene.Run(0.6f);
        Assert.True(pickaxe.Use());
        Assert.Equal("INST_01_PICK_WOOD", pickaxe.GetKey());
    }

    [Fact]
    public void Tnt_lit_by_the_pickaxe_hurts_what_stands_near_and_not_what_stands_far()
    {
        Level level = Scene.New();
        Inventory.Instance.Add(InventoryItem.INST_01_PICK_WOOD, false);
        Stand(level, -6, 0.5f, 0.5f);
        DamageableObject far = level.world.GetComponentInChildren<DamageableObject>();
        Scene.Press(KeyCode.Mouse0);
        // The hit sets dieTrigger and shows the TNT at 1 on the slider.
        Assert.True(level.tnt.dieTrigger);
        Assert.Equal("TNT", level.ui.damageInfo.itemName.text);
        Assert.Equal(1f, level.ui.damageInfo.itemHealthSlider.value);
        Assert.Equal(19f, Inventory.Instance.items[0].item.health);
        Scene.Run(2f);
        Assert.True(level.tnt == null);
        // Two seconds later the TNT is gone and the player, starting at 100, has lost 20 to 40
        // health, while the object called far keeps its 4.
        Assert.InRange(level.player.vitals.health, 60f, 80f);
        Assert.Equal(4f, far.GetItemInfo().health);
    }

    [Fact]
    public void A_lucky_block_drops_random_blocks_with_stars()
    {
        Level level = Scene.New();
        GameObject lucky = Object.Instantiate(level.prefabs["Prefabs/OneBlock/Lucky"], new Vector3(10, 0, 10), Quaternion.identity);
        Scene.Run(0.04f);
        lucky.GetComponent<IDamageable>().Damage(5f);
        Scene.Run(0.04f);
        Assert.True(lucky == null);
        // Drops are matched by position, one unit above the block.
        var drops = System.Array.FindAll(Object.FindObjectsOfType<CollectableObject>(), c => c.transform.position == new Vector3(10, 1, 10));
        Assert.Equal(3, drops.Length);
        Assert.All(drops, d => Assert.Equal(InventoryItemType.BLOCK, ItemManager.Instance.GetItem(d.inventoryItem).itemType));
        Assert.Equal(3, System.Array.FindAll(Object.FindObjectsOfType<AutoDestroy>(), a => a.name == "Stars(Clone)").Length);
    }

    [Fact]
    public void The_action_key_collects_a_coin_and_a_star()
    {
        Level level = Scene.New();
        // From each spot E collects one thing: first the coin, which leaves the scene, then the
        // star, which adds to stars and starts the stars tween.
        Stand(level, 1, 0.5f, -3);
        Scene.Press(KeyCode.E);
        Assert.Equal(1, Inventory.Instance.Count(InventoryItem.ITEM_COIN));
        Assert.DoesNotContain(Object.FindObjectsOfType<CollectableObject>(), c => c.inventoryItem == InventoryItem.ITEM_COIN);

        Stand(level, -1, 0.5f, -3);
        Scene.Press(KeyCode.E);
        Assert.Equal(1, level.player.vitals.stars);
        Assert.Equal(1, Inventory.Instance.Count(InventoryItem.ITEM_16_STAR));
        Assert.True(DOTween.IsTweening(level.ui.effects.stars));
    }

    [Fact]
    public void A_player_hurt_to_death_saves_the_world_and_a_restart_refills_it()
    {
        Level level = Scene.New();
        level.player.Damage(60f);
        Assert.Equal(40f, level.player.vitals.health);
        Assert.True(level.ui.effects.damageEffect.gameObject.activeSelf);
        Assert.True(DOTween.IsTweening(level.ui.effects.health));
        Scene.Run(0.3f);
        Assert.False(level.ui.effects.damageEffect.gameObject.activeSelf);

        // Damage past zero clamps to 0, opens the die menu and saves the world; more damage keeps
        // health at 0.
        level.player.Damage(50f);
        Assert.Equal(0f, level.player.vitals.health);
        Assert.True(level.ui.dieMenu.panel.activeSelf);
        Assert.True(PlayerPrefs.HasKey("world"));
        level.player.Damage(10f);
        Assert.Equal(0f, level.player.vitals.health);

        // Both restarts hide the menu and refill health to 100; RestartGame also asks the scene
        // manager to load 1.
        level.ui.dieMenu.RestartGame();
        Assert.False(level.ui.dieMenu.panel.activeSelf);
        Assert.Equal(100f, level.player.vitals.health);
        Assert.Contains("load 1", SceneManager.requests);

        level.player.Damage(100f);
        level.ui.dieMenu.RewardedRestartGame();
        Assert.Equal(100f, level.player.vitals.health);
        Assert.False(level.ui.dieMenu.panel.activeSelf);
    }
}
