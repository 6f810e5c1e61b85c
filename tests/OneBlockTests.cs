/*
 * Checks the one-block phases and the level's interactive objects: breaking the needed blocks
 * advances the phase and its UI, a phase condition counts only its needed kinds, and the bed with
 * its camera views, the door and the garden bed respond to use. Objects are driven through
 * Activate, Damage and Scene.Press, with Scene.Run steps for anything timed.
 */
using UnityEngine;
using Xunit;

public class OneBlockTests
{
    [Fact]
    public void Breaking_a_phase_s_needed_blocks_starts_the_next_phase_and_the_saved_phase_follows()
    {
        Level level = Scene.New();
        OneBlockManager manager = level.oneBlock;
        Assert.False(level.oneBlock.tut_3_go.activeSelf);
        // Phase 0 asks for dirt and wood, and the third tutorial stays hidden until phase 1.
        Assert.Equal("Dirt, Wood", level.ui.oneblock.tasks.text);
        OneBlock first = Object.FindObjectOfType<OneBlock>();
        InventoryItem kind = first.GetComponent<DamageableObject>().inventoryItem;
        // 100 damage breaks the first block; pressing E from the spot set below picks up one of
        // its kind.
        first.GetComponent<IDamageable>().Damage(100f);
        level.player.transform.position = new Vector3(0, 0.4f, -2);
        Scene.Press(KeyCode.E);
        Assert.Equal(1, Inventory.Instance.Count(kind));
        // Each new block must appear at full scale before it is broken; the loop stops once
        // phaseId leaves 0, with 60 rounds as a cap.
        for (int i = 0; i < 60 && manager.phaseId == 0; i++)
        {
            OneBlock block = Object.FindObjectOfType<OneBlock>();
            Assert.Equal(new Vector3(1, 1, 1), block.transform.localScale);
            block.GetComponent<IDamageable>().Damage(100f);
            Scene.Run(0.04f);
        }
        // Phase 1 updates the saved phase, the tutorial, the UI texts, count and progress, and
        // leaves a single block.
        Assert.Equal(1, manager.phaseId);
        Assert.Equal(1, manager.vitals.phase);
        Assert.True(manager.tut_3_go.activeSelf);
        Assert.Equal("Quarry", level.ui.oneblock.tipText.text);
        Assert.Equal("Quarry", level.ui.oneblock.phasesText.text);
        Assert.Equal("2", level.ui.oneblock.blocksCount.text);
        Assert.Equal("Stone, Lucky block", level.ui.oneblock.tasks.text);
        Assert.Equal(0.5f, level.ui.oneblock.fillProgress.value);
        Assert.Single(Object.FindObjectsOfType<OneBlock>());

        // The saved phase survives a restart.
        level.game.SaveWorldState();
        Assert.Equal(1, Scene.Restart().oneBlock.phaseId);
    }

    [Fact]
    public void A_kind_that_the_phase_does_not_need_changes_nothing()
    {
        Level level = Scene.New();
        OneBlockPhasesCondition condition = level.oneBlock.phases[0].condition;
        // Stone is not needed in phase 0, so adding it leaves two needed entries and the condition
        // open.
        level.oneBlock.AddInventoryItemOneBlock(InventoryItem.BLOCK_02_STONE);
        Assert.Equal(2, condition.neededItems.Count);
        Assert.False(condition.IsFinished);
        // Two dirt alone don't finish it; the wood does, and CheckCondition then reports the phase
        // complete.
        condition.AddBlock(InventoryItem.BLOCK_00_DIRT);
        condition.AddBlock(InventoryItem.BLOCK_00_DIRT);
        Assert.False(condition.IsFinished);
        condition.AddBlock(InventoryItem.BLOCK_08_WOOD);
        Assert.True(condition.IsFinished);
        Assert.True(level.oneBlock.CheckCondition());
    }

    [Fact]
    public void The_action_key_opens_and_leaves_the_bed_view_sleep_at_night_brings_a_whole_day_and_the_door_turns()
    {
        Level level = Scene.New();
        // Standing here, E switches the camera to the BobFront view at its point.
        level.player.transform.position = new Vector3(5, -0.3f, -8);
        Scene.Press(KeyCode.E);
        Assert.Equal(CameraStates.BobFront, CameraManager.ins.cameraStates);
        Assert.Equal(CameraManager.ins.pointBobFront.position, level.camera.transform.position);

        // Sleeping at night starts a new day: within a step the state is day, dayTimer is back
        // near zero and the sleep state returns to Awake; E then restores the normal camera.
        level.graphics.SetNight();
        Scene.Run(5f);
        level.bed.Sleeping();
        Scene.Run(0.04f);
        Assert.Equal(DayState.DAY, level.graphics.dayState);
        Assert.InRange(level.graphics.dayTimer, 0f, 0.05f);
        Assert.Equal(State.Awake, SleepingController.ins.state);
        Scene.Press(KeyCode.E);
        Assert.Equal(CameraStates.Normal, CameraManager.ins.cameraStates);
        Assert.Equal(CameraManager.ins.pointNormal.position, level.camera.transform.position);

        // Activate toggles the door between 90 degrees about Y, with the mesh facing +X, and back
        // to closed.
        level.door.Activate();
        Assert.Equal(new Vector3(0, 90, 0), level.door.doorPoint.localEulerAngles);
        Assert.Equal(Vector3.right, level.door.GetComponentInChildren<MeshRenderer>().transform.forward);
        level.door.Activate();
        Assert.Equal(Vector3.zero, level.door.doorPoint.localEulerAngles);
    }

    [Fact]
    public void A_planted_carrot_comes_back_as_two_and_a_growing_bed_refuses()
    {
        Level level = Scene.New();
        IOGardenbed bed = level.gardenbed;
        // With nothing to plant, the bed stays empty.
        bed.Activate();
        Assert.False(bed.carrotMesh.activeSelf);

        Inventory.Instance.Add(InventoryItem.FOOD_8_POTATO, false);
        Inventory.Instance.Add(InventoryItem.FOOD_7_CARROT, false);
        // The carrot is planted although the potato was added first; a second Activate while it
        // grows takes nothing and shows no potato.
        bed.Activate();
        Assert.True(bed.carrotMesh.activeSelf);
        Assert.Equal(0, Inventory.Instance.Count(InventoryItem.FOOD_7_CARROT));
        bed.Activate();
        Assert.Equal(1, Inventory.Instance.Count(InventoryItem.FOOD_8_POTATO));
        Assert.False(bed.potatoMesh.activeSelf);

        // After the growth delay the bed yields two carrots, empties and takes a carrot again.
        Scene.Run(bed.delay + 0.1f);
        Assert.Equal(2, Inventory.Instance.Count(InventoryItem.FOOD_7_CARROT));
        Assert.False(bed.carrotMesh.activeSelf);
        bed.Activate();
        Assert.True(bed.carrotMesh.activeSelf);
    }
}
