/*
 * Checks level-wide behaviour after Scene.New: game time and pause, the queue of objects to
 * delete, saving and loading the world, the day and night cycle, graphics presets and weather.
 * Time moves only through Scene.Run, and Scene.Restart starts a new run that reads what
 * SaveWorldState stored.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void Level_runs_its_time_and_pause_holds_it()
    {
        Level level = Scene.New();
        float start = level.game.gameTime;
        var queued = new GameObject("queued");
        level.game.deleteList.Add(queued);
        Scene.Run(1f);
        // One second of Run moves gameTime by about one second; the range leaves room for the last
        // frame step.
        Assert.InRange(level.game.gameTime - start, 0.99f, 1.05f);
        // Objects put on deleteList are destroyed during the run and the list is emptied.
        Assert.True(queued == null);
        Assert.Empty(level.game.deleteList);

        // SetPause returns the new pause state, true when pausing and false when resuming, and
        // gameTime holds still in between.
        Assert.True(level.game.SetPause(true));
        float paused = level.game.gameTime;
        Scene.Run(1f);
        Assert.Equal(paused, level.game.gameTime);
        Assert.False(level.game.SetPause(false));
        Scene.Run(0.5f);
        Assert.True(level.game.gameTime > paused);
    }

    [Fact]
    public void Saved_world_comes_back_after_a_load_and_in_a_new_run()
    {
        Level level = Scene.New();
        Transform plank = level.world.transform.GetChild(0);
        plank.position = new Vector3(5, 1, 5);
        level.oneBlock.vitals.phase = 1;
        // The save holds the plank's new position and phase 1.
        level.game.SaveWorldState();

        // After the save the world is changed: the dirt is destroyed, a stone added and the phase
        // reset; the short run lets the deferred Destroy finish before the load.
        Object.Destroy(level.world.transform.GetChild(1).gameObject);
        Object.Instantiate(level.prefabs["Prefabs/Blocks/Stone"], level.world.transform);
        Scene.Run(0.1f);
        level.oneBlock.vitals.phase = 0;
        level.game.LoadWorldState();
        Scene.Run(0.1f);
        // The load brings back the saved kinds in order, the plank's position and phase 1, and
        // drops the stone added afterwards.
        Assert.Equal(new[] { InventoryItem.BLOCK_09_PLANK, InventoryItem.BLOCK_00_DIRT }, Kinds(level.world));
        Assert.Equal(new Vector3(5, 1, 5), level.world.transform.GetChild(0).position);
        Assert.Equal(1, level.oneBlock.vitals.phase);

        // A new run reads the same save, and its phaseId follows the saved phase.
        Level again = Scene.Restart();
        Assert.Equal(new[] { InventoryItem.BLOCK_09_PLANK, InventoryItem.BLOCK_00_DIRT }, Kinds(again.world));
        Assert.Equal(1, again.oneBlock.phaseId);
    }

    [Fact]
    public void With_nothing_saved_a_load_leaves_the_level_as_built()
    {
        Level level = Scene.New();
        // With nothing saved, the load keeps the plank and dirt the level was built with.
        level.game.LoadWorldState();
        Scene.Run(0.1f);
        Assert.Equal(new[] { InventoryItem.BLOCK_09_PLANK, InventoryItem.BLOCK_00_DIRT }, Kinds(level.world));
    }

    /// <summary>
    /// Lists the kind of each SavedObject under the world in hierarchy order, so the asserts
    /// compare order as well as content.
    /// </summary>
    static InventoryItem[] Kinds(LevelObject world) => System.Array.ConvertAll(world.GetComponentsInChildren<SavedObject>(), s => s.inventoryItem);

    [Fact]
    public void Day_turns_to_night_and_the_light_reaches_the_night_settings()
    {
        Level level = Scene.New();
        Quaternion skyAtStart = level.graphics.sky.skyAnchor.rotation;
        Assert.Equal(DayState.DAY, level.graphics.dayState);
        Assert.Equal(level.graphics.lightSettingsDay.ambient, RenderSettings.ambientLight);

        // A full day plus the change time and a margin takes the cycle to night, where ambient
        // light, sky colour and sun intensity equal the night settings, the night music replaces
        // the day music and the sky anchor has turned.
        Scene.Run(level.graphics.dayLength + level.graphics.dayChangeTime + 0.2f);
        Assert.Equal(DayState.NIGHT, level.graphics.dayState);
        GameLightSettings night = level.graphics.lightSettingsNight;
        Assert.Equal(night.ambient, RenderSettings.ambientLight);
        Assert.Equal(night.sky, level.camera.backgroundColor);
        Assert.Equal(night.sunIntensity, RenderSettings.sun.intensity, 3);
        Assert.True(SoundManager.Instance.musicNight.isPlaying);
        Assert.False(SoundManager.Instance.musicDay.isPlaying);
        Assert.NotEqual(skyAtStart, level.graphics.sky.skyAnchor.rotation);
    }

    [Fact]
    public void Graphics_presets_set_effects_by_level()
    {
        Level mid = Scene.New();
        Assert.True(mid.graphics.effectBloom.enabled);
        Assert.False(mid.graphics.effectAO.enabled);
        Assert.Null(mid.camera.targetTexture);

        // The callback stores the LOW preset in PlayerPrefs for this level: bloom and colour
        // effects go off, the frame rate is capped at 30 and the camera renders into a texture,
        // whereas the default level keeps bloom, has no AO and renders directly.
        Level low = Scene.New(() => PlayerPrefs.SetInt("graphics", (int)GraphicsEffectLevel.LOW));
        Assert.False(low.graphics.effectBloom.enabled);
        Assert.False(low.graphics.effectColor.enabled);
        Assert.Equal(30, Application.targetFrameRate);
        Assert.NotNull(low.camera.targetTexture);
    }

    [Fact]
    public void Rain_plays_the_rain_only_and_its_sound_while_it_rains()
    {
        Level level = Scene.New();
        // Rain plays only the rain particles and rain cloud with the rain sound; going back to
        // normal shows white clouds and stops both.
        level.weather.SetWeather(WeatherType.RAIN);
        Assert.True(level.weather.psRain.isPlaying);
        Assert.True(level.weather.cloudRain.isPlaying);
        Assert.False(level.weather.psSnow.isPlaying);
        Assert.False(level.weather.cloudWhite.isPlaying);
        Assert.True(SoundManager.Instance.sndWeatherRain.isPlaying);

        level.weather.SetWeather(WeatherType.NORMAL);
        Assert.True(level.weather.cloudWhite.isPlaying);
        Assert.False(level.weather.psRain.isPlaying);
        Assert.False(SoundManager.Instance.sndWeatherRain.isPlaying);
    }
}
