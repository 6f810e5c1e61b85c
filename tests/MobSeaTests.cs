/*
 * Checks the mobs and the sea: a zombie's attack and death with its drop, an animal's wander
 * cycle, a shark's spawn, bite and respawn, and water items drifting in and being caught by the
 * hook. Timing is checked by running Scene.Run in steps and asserting between them, so each pair
 * of steps brackets when an event happens.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class MobSeaTests
{
    [Fact]
    public void A_zombie_attacks_the_player_near_it_and_dies_under_the_pickaxe_with_its_drops()
    {
        Level level = Scene.New();
        MobZombie zombie = level.zombie;
        Assert.Contains(zombie, level.game.mobs);
        // One unit from the player, the zombie attacks within 0.1 s and takes 10 health; the next
        // bite lands between 0.6 and 1.2 s after that, leaving 80.
        zombie.transform.position = level.player.transform.position + new Vector3(1, 0, 0);
        Scene.Run(0.1f);
        Assert.Equal(90f, level.player.vitals.health);
        Assert.Equal(MobState.ATTACK, zombie.mobState);
        Assert.True(zombie.animator.GetBool("attack"));
        Scene.Run(0.5f);
        Assert.Equal(90f, level.player.vitals.health);
        Scene.Run(0.6f);
        Assert.Equal(80f, level.player.vitals.health);

        Inventory.Instance.Add(InventoryItem.INST_01_PICK_WOOD, false);
        zombie.transform.position = level.player.transform.position + new Vector3(0, 0.6f, 1.5f);
        // With the pickaxe held, two clicks leave the zombie at 6 health, shown in the damage
        // panel, and wear the pickaxe from 20 to 18, one per hit; the hit also raises the
        // material's _Alpha above zero.
        Scene.Press(KeyCode.Mouse0);
        Scene.Press(KeyCode.Mouse0);
        Assert.Equal(6f, zombie.GetItemInfo().health);
        Assert.Equal("Zombie", level.ui.damageInfo.itemName.text);
        Assert.Equal(6f, level.ui.damageInfo.itemHealthSlider.value);
        Assert.Equal(18f, Inventory.Instance.items[0].item.health);
        Assert.True(zombie.transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.GetFloat("_Alpha") > 0f);
        // Three more clicks kill it; one further click on the dead zombie brings its health to 0
        // but still leaves a single meat drop.
        for (int i = 0; i < 3; i++) Scene.Press(KeyCode.Mouse0);
        Assert.Equal(MobState.DIE, zombie.mobState);
        Scene.Press(KeyCode.Mouse0);
        Assert.Equal(0f, zombie.GetItemInfo().health);
        Assert.Single(System.Array.FindAll(Object.FindObjectsOfType<CollectableObject>(), c => c.inventoryItem == InventoryItem.FOOD_2_MEAT));
        // The body stays for at least 4.5 s, is gone before 4.9 s and leaves the game's mob list.
        Scene.Run(4.5f);
        Assert.False(zombie == null);
        Scene.Run(0.4f);
        Assert.True(zombie == null);
        Assert.DoesNotContain(zombie, level.game.mobs);
    }

    [Fact]
    public void A_calm_animal_walks_and_stays_in_turn_and_wanders_on_from_each_target_it_reaches()
    {
        Level level = Scene.New();
        MobAnimal sheep = Object.FindObjectOfType<MobAnimal>();
        // A raised speed keeps each trip short, so 750 steps of 0.02 s, 15 s in all, cover
        // walking, standing and reaching at least one target.
        sheep.currentSpeed = 5f;
        bool walked = false, stayed = false, reached = false;
        float farther = 0f;
        for (int i = 0; i < 750; i++)
        {
            Scene.Run(0.02f);
            walked |= sheep.mobState == MobState.WALK && sheep.animator.GetBool("walk");
            stayed |= sheep.mobState == MobState.STAY && sheep.animator.GetBool("idle");
            // Its first target is the scene's origin, where the one block stands.
            float fromOrigin = new Vector2(sheep.transform.position.x, sheep.transform.position.z).magnitude;
            // After the first target is reached, farther tracks how far the sheep gets from it;
            // more than 2 units means it wandered on.
            if (reached) farther = Mathf.Max(farther, fromOrigin);
            reached |= fromOrigin < 0.1f;
        }
        Assert.True(walked && stayed && reached);
        Assert.True(farther > 2f);

        // With the walkable ground far off, the bat's and the sheep's search for it gives up and the frames go on.
        Bounds ground = NavMesh.surface;
        // Moving NavMesh.surface to a 10 by 10 box centred 80 units away puts the walkable ground
        // far from the mobs; the run must return within 20 s, and finally restores the static
        // surface so later tests see the default ground.
        NavMesh.surface = new Bounds(new Vector3(0, 0, 80), new Vector3(10, 0, 10));
        try { Assert.True(System.Threading.Tasks.Task.Run(() => Scene.Run(6f)).Wait(20000)); }
        finally { NavMesh.surface = ground; }
    }

    [Fact]
    public void A_shark_spawns_bites_and_respawns_after_it_dies()
    {
        Level level = Scene.New();
        Transform sea = level.sharks.parent;
        // The first shark appears under the sea's transform within 6.2 s.
        Scene.Run(6.2f);
        Shark shark = sea.GetComponentInChildren<Shark>();
        Assert.NotNull(shark);

        // Standing on the shark for 2 s puts it in attack mode and costs the player 20 health.
        level.player.transform.position = shark.transform.position;
        Scene.Run(2f);
        Assert.True(shark.isAttackMode);
        Assert.Equal(80f, level.player.vitals.health);

        // 30 damage kills it within 0.05 s; no shark is back after 4 s, and one is after 2.5 s
        // more.
        shark.Damage(30f);
        Scene.Run(0.05f);
        Assert.True(shark == null);
        Scene.Run(4f);
        Assert.Null(sea.GetComponentInChildren<Shark>());
        Scene.Run(2.5f);
        Assert.NotNull(sea.GetComponentInChildren<Shark>());
    }

    [Fact]
    public void Water_items_drift_in_and_the_hook_brings_one_into_the_inventory()
    {
        Level level = Scene.New();
        Transform sea = level.sharks.parent;
        WaterItem drifting = Object.FindObjectOfType<WaterItem>();
        // A drifting item starts 8 to 12 units from the sea's centre and is closer after a second.
        float distance = Vector3.Distance(drifting.transform.position, sea.position);
        Assert.InRange(distance, 7.9f, 12.1f);
        Scene.Run(1f);
        Assert.True(Vector3.Distance(drifting.transform.position, sea.position) < distance);

        GameObject wood = Object.Instantiate(level.prefabs["Prefabs/Sea/Wood"], new Vector3(0.4f, 0f, 2.6f), Quaternion.identity);
        // The hook button hides while the hook is out and shows again within 3 s, by which time
        // the wood is removed and one wood is in the inventory.
        wood.GetComponent<WaterItem>().Initialize(0f, 60f, Vector3.zero);
        GameObject hookButton = level.hook.showHideUi[0];
        hookButton.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        Assert.False(hookButton.activeSelf);
        Scene.Run(3f);
        Assert.True(hookButton.activeSelf);
        Assert.True(wood == null);
        Assert.Equal(1, Inventory.Instance.Count(InventoryItem.BLOCK_08_WOOD));

        GameObject chest = Object.Instantiate(level.prefabs["Prefabs/Sea/Chest"], new Vector3(0.4f, 0f, 2.6f), Quaternion.identity);
        chest.GetComponent<WaterItem>().Initialize(0f, 60f, Vector3.zero);
        // The short step lets the chest fill its contents so held is read before Fire; the
        // inventory then holds the wood plus each item from the chest.
        Scene.Run(0.05f);
        int held = chest.GetComponent<WaterItemChest>().inventoryItems.Count;
        level.hook.Fire();
        Scene.Run(3f);
        Assert.InRange(held, 2, 4);
        Assert.Equal(1 + held, CountAll());
    }

    static int CountAll()
    {
        int count = 0;
        foreach (InventoryElement element in Inventory.Instance.items) count += element.count;
        return count;
    }
}
