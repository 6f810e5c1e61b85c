/*
 * Drives rendering quality and the day-night cycle. Awake reads the saved graphics level and
 * applies that preset's frame rate, sun shadows, pixel mode and post effects, then starts in
 * daytime light. GameController calls DaytimeTick each unpaused frame. When dayTimer reaches
 * dayLength, SetNight or SetDay swaps the music and starts a coroutine that blends the lighting
 * from its current values toward the new settings over dayChangeTime seconds.
 */
using System.Collections;
using UnityEngine;
using UnityStandardAssets.CinematicEffects;

public class GraphicManager : MonoBehaviour
{
	public static GraphicManager Instance
	{
		get
		{
			return instance;
		}
	}

	private void Awake()
	{
		instance = this;
		InitGraphics();
	}

	/// <summary>
	/// Applies the preset of the saved "graphics" level (MID when none is saved).
	/// </summary>
	private void InitGraphics()
	{
		// A saved value that is neither LOW nor HIGH falls through to the MID preset.
		int level = PlayerPrefs.GetInt("graphics", (int)GraphicsEffectLevel.MID);
		GraphicsSettingsPreset preset = graphicsSettingsPresetMid;
		if (level == (int)GraphicsEffectLevel.LOW)
			preset = graphicsSettingsPresetLow;
		else if (level == (int)GraphicsEffectLevel.HIGH)
			preset = graphicsSettingsPresetHigh;
		Application.targetFrameRate = preset.frameRate;
		usingShadows = preset.shadows;
		RenderSettings.sun.shadows = usingShadows ? LightShadows.Soft : LightShadows.None;
		InitPixelMode(preset.pixelate, 0.5f);
		InitEffects(preset.effects);
		InitDayTimeSettings(preset);
	}

	private void InitPixelMode(bool isOn, float scale)
	{
		cameraResolutionScaler.enabled = isOn;
		if (isOn)
			SwitchToPixelMode(scale);
		else
			cam.targetTexture = null;
	}

	private void SwitchToPixelMode(float scale)
	{
		cameraResolutionScaler.scale = scale;
		// At scale 0.5, a 1920x1080 screen renders into a 960x540 texture, and point filtering
		// keeps the upscaled pixels hard-edged. The size is taken from the screen at this call.
		rt = new RenderTexture((int)(Screen.width * scale), (int)(Screen.height * scale), 24);
		rt.filterMode = FilterMode.Point;
		cam.targetTexture = rt;
	}

	private void InitDayTimeSettings(GraphicsSettingsPreset preset)
	{
		dayTimer = 0f;
		dayState = DayState.DAY;
		newLightSettings = lightSettingsDay;
		// Blending day with itself at k = 1 sets the day lighting at once, without a transition.
		ApplyLight(lightSettingsDay, lightSettingsDay, 1f);
	}

	/// <summary>
	/// Turns the sky; each dayLength the day turns to night or the night to day.
	/// </summary>
	public void DaytimeTick(float deltaTime)
	{
		dayTimer += deltaTime;
		sky.RotateSky(deltaTime);
		// Only one switch happens per tick, and any time past dayLength is dropped when dayTimer
		// resets to 0.
		if (dayTimer >= dayLength)
		{
			dayTimer = 0f;
			if (dayState == DayState.DAY)
				SetNight();
			else
				SetDay();
		}
	}

	public void SetNight()
	{
		dayState = DayState.NIGHT;
		newLightSettings = lightSettingsNight;
		StartCoroutine(LightChangeC());
		SoundManager.Instance.PlaySound(GlobalSound.MUSIC_DAY, false);
		SoundManager.Instance.PlaySound(GlobalSound.MUSIC_NIGHT);
	}

	public void SetDay()
	{
		dayState = DayState.DAY;
		newLightSettings = lightSettingsDay;
		StartCoroutine(LightChangeC());
		SoundManager.Instance.PlaySound(GlobalSound.MUSIC_NIGHT, false);
		SoundManager.Instance.PlaySound(GlobalSound.MUSIC_DAY);
	}

	private IEnumerator LightChangeC()
	{
		// Copying newLightSettings into a local fixes this run's target, so a later switch that
		// reassigns the field does not redirect it.
		GameLightSettings target = newLightSettings;
		Light sun = RenderSettings.sun;
		GameLightSettings from = new GameLightSettings
		{
			sunIntensity = sun.intensity, light = sun.color, ambient = RenderSettings.ambientLight,
			fog = RenderSettings.fogColor, sky = cam.backgroundColor, sunAngle = sun.transform.eulerAngles.x
		};
		// With a dayChangeTime of 2, k climbs from 0 toward 1 over about two seconds of frames.
		// The loop stops before k reaches 1, so the call after it lands exactly on the target. A
		// dayChangeTime of 0 skips the loop entirely.
		for (float t = 0f; t < dayChangeTime; t += Time.deltaTime)
		{
			ApplyLight(from, target, t / dayChangeTime);
			yield return null;
		}
		ApplyLight(from, target, 1f);
	}

	/// <summary>
	/// Sets the ambient light, fog, sky and sun to the blend of two settings at k (0 to 1).
	/// </summary>
	private void ApplyLight(GameLightSettings from, GameLightSettings to, float k)
	{
		Light sun = RenderSettings.sun;
		RenderSettings.ambientLight = Color.Lerp(from.ambient, to.ambient, k);
		RenderSettings.fogColor = Color.Lerp(from.fog, to.fog, k);
		cam.backgroundColor = Color.Lerp(from.sky, to.sky, k);
		sun.color = Color.Lerp(from.light, to.light, k);
		sun.intensity = Mathf.Lerp(from.sunIntensity, to.sunIntensity, k);
		// The sun tilts only about the x axis, so its y and z rotation are set to 0.
		sun.transform.rotation = Quaternion.Lerp(Quaternion.Euler(from.sunAngle, 0f, 0f), Quaternion.Euler(to.sunAngle, 0f, 0f), k);
	}

	/// <summary>
	/// Bloom and colour grading from MID, ambient occlusion on HIGH only.
	/// </summary>
	private void InitEffects(GraphicsEffectLevel level)
	{
		effectBloom.enabled = level >= GraphicsEffectLevel.MID;
		effectColor.enabled = level >= GraphicsEffectLevel.MID;
		effectAO.enabled = level == GraphicsEffectLevel.HIGH;
	}

	[Header("Graphics Presets")]
	public GraphicsSettingsPreset graphicsSettingsPresetLow;

	public GraphicsSettingsPreset graphicsSettingsPresetMid;

	public GraphicsSettingsPreset graphicsSettingsPresetHigh;

	[Header("Graphics Settings")]
	private RenderTexture rt;

	[Header("Day/Night Settings")]
	public float dayTimer;

	public float dayLength;

	public DayState dayState;

	public float dayChangeTime;

	private GameLightSettings newLightSettings;

	public GameLightSettings lightSettingsDay;

	public GameLightSettings lightSettingsNight;

	public Sky sky;

	private bool usingShadows;

	[Header("Effects settings")]
	public Bloom effectBloom;

	public AmbientOcclusion effectAO;

	public TonemappingColorGrading effectColor;

	public CameraResolutionScaler cameraResolutionScaler;

	public Camera cam;

	private static GraphicManager instance;
}
