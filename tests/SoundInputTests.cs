/*
 * Drives the sound managers, the input manager, the main menu's moving parts and two UI effects on
 * a fresh level, checking each after frames run by Scene.Run. Sound settings are read back after
 * Scene.Restart, which keeps the preferences file. The input test swaps the platform through
 * Scene.New to reach the touch controls.
 */
using DG.Tweening;
using UnityEngine;
using Xunit;

public class SoundInputTests
{
    [Fact]
    public void Sounds_play_and_stop_through_PlaySound_and_the_craft_sound_is_followed_by_the_add_sound()
    {
        Scene.New();
        SoundManager sound = SoundManager.Instance;
        sound.PlaySound(GlobalSound.SND_BROKE);
        Assert.True(sound.sndBroke.isPlaying);
        // With false as the second argument, the music is not left playing.
        sound.PlaySound(GlobalSound.MUSIC_DAY, false);
        Assert.False(sound.musicDay.isPlaying);

        sound.PlaySndCraftFinish();
        Assert.True(sound.sndCraft.isPlaying);
        Assert.False(sound.sndAddCoins.isPlaying);
        // About a second after the craft sound starts, it has stopped and the add-coins sound has
        // taken over.
        Scene.Run(1.1f);
        Assert.False(sound.sndCraft.isPlaying);
        Assert.True(sound.sndAddCoins.isPlaying);
    }

    [Fact]
    public void Sound_is_muted_and_restored_and_the_next_start_takes_the_scene_s_choice()
    {
        Scene.New();
        // The first argument controls effects and the second controls music, so (false, true)
        // silences clicks but keeps music at 1, and (true, false) does the reverse.
        SfxManager.Instance.ChangeState(false, true);
        Assert.Equal(0f, SoundManager.Instance.sndClick.volume);
        Assert.Equal(1f, SoundManager.Instance.musicDay.volume);

        // On the next start effects are on again, so the mute does not carry over through the
        // shared preferences.
        Scene.Restart();
        Assert.True(SfxManager.Instance.soundEnabled);
        Assert.Equal(1f, SoundManager.Instance.sndClick.volume);
        SfxManager.Instance.ChangeState(true, false);
        Assert.Equal(1f, SoundManager.Instance.sndClick.volume);
        Assert.Equal(0f, SoundManager.Instance.musicNight.volume);
    }

    [Fact]
    public void Keys_gamepad_and_touch_come_out_as_the_joystick_and_buttons()
    {
        Level level = Scene.New();
        GameInputManager input = GameInputManager.Instance;
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.False(input.mobileButtons[0].activeSelf);
        Input.SetKey(KeyCode.W, true);
        Input.SetKey(KeyCode.A, true);
        Input.SetKey(KeyCode.Space, true);
        Input.SetAxis("Mouse X", 0.3f);
        Scene.Run(0.04f);
        // W and A give a joystick of (-1, 1), Mouse X becomes the touchpad, and Space is jump.
        Assert.Equal(new Vector2(-1, 1), input.Joystick);
        Assert.Equal(new Vector2(0.3f, 0), input.Touchpad);
        Assert.True(input.JumpButton);
        Assert.False(input.FireButton);

        input.isGamepad = true;
        // In gamepad mode the Horizontal axis feeds the joystick and JoystickButton2 is the action
        // button.
        Input.ResetInput();
        Input.SetAxis("Horizontal", -0.5f);
        Input.SetKey(KeyCode.JoystickButton2, true);
        Scene.Run(0.04f);
        Assert.Equal(new Vector2(-0.5f, 0), input.Joystick);
        Assert.True(input.ActionButton);
        Assert.False(input.JumpButton);

        Scene.New(() => Application.platform = RuntimePlatform.Android);
        input = GameInputManager.Instance;
        Assert.False(input.isPC);
        Assert.True(input.mobileButtons[0].activeSelf);
        SimpleInput.SetButton("Fire", true);
        input.touchpad.Value = new Vector2(0, 2);
        Scene.Run(0.04f);
        // Fire is released after the frames have run, so the button read during them still holds.
        SimpleInput.SetButton("Fire", false);
        Assert.True(input.FireButton);
        Assert.Equal(new Vector2(0, 2), input.Touchpad);
    }

    [Fact]
    public void The_menu_camera_drifts_toward_its_target_and_the_menu_mob_and_sky_turn()
    {
        Scene.New();
        MainMenuCameraMove menuCamera = Object.FindObjectOfType<MainMenuCameraMove>();
        // The way it went, frame by frame: a near target is reached early and the next may lie back.
        float moved = 0f;
        // Fifty frames of 0.02 s make one second; the total path must stay between 0.4 and 0.6,
        // and the camera must end facing the origin.
        for (int i = 0; i < 50; i++)
        {
            Vector3 before = menuCamera.transform.position;
            Scene.Run(0.02f);
            moved += Vector3.Distance(before, menuCamera.transform.position);
        }
        Assert.InRange(moved, 0.4f, 0.6f);
        Assert.True(Vector3.Dot(menuCamera.transform.forward, (Vector3.zero - menuCamera.transform.position).normalized) > 0.999f);

        Transform mob = Object.FindObjectOfType<MainMenuMobRotation>().transform;
        float sky = RenderSettings.skybox.GetFloat("_Rotation");
        float ran = 3.5f;
        Scene.Run(ran);
        // After 3.5 s, further 3 s steps follow, at most ten, until the mob has turned; ran counts
        // the total so the skybox check can use 2 per second, for example 7 if the mob turned by
        // 3.5 s.
        for (int i = 0; i < 10 && mob.rotation == Quaternion.identity; i++, ran += 3f)
            Scene.Run(3f);
        Assert.NotEqual(Quaternion.identity, mob.rotation);
        Assert.Equal(sky + 2f * ran, RenderSettings.skybox.GetFloat("_Rotation"), 1);
    }

    [Fact]
    public void A_cast_effect_fades_then_hides_and_a_bounce_shakes_once()
    {
        Scene.New();
        CreateBlockCastEffect cast = Object.FindObjectOfType<CreateBlockCastEffect>();
        cast.SetColor(Color.white, 0.5f);
        cast.SetActive(true);
        Scene.Run(0.5f);
        // Half a second in, alpha reads 0.75 to one decimal; by 1.1 s the effect has hidden
        // itself.
        Assert.Equal(0.75f, cast.GetComponent<MeshRenderer>().material.color.a, 1);
        Scene.Run(0.6f);
        Assert.False(cast.gameObject.activeSelf);

        Transform coins = UIManager.Instance.effects.coins;
        UIManager.Instance.effects.Bounce(coins);
        // One bounce tweens the coins icon, finishes within 0.6 s, and leaves its scale at one.
        Assert.True(DOTween.IsTweening(coins));
        Scene.Run(0.6f);
        Assert.False(DOTween.IsTweening(coins));
        Assert.Equal(Vector3.one, coins.localScale);
    }
}
