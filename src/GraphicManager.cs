using System.Collections;
using UnityEngine;
using UnityStandardAssets.CinematicEffects;

public class GraphicManager : MonoBehaviour
{
	public static GraphicManager Instance
	{
		get
		{
			return null;
		}
	}

	private void Awake()
	{
	}

	private void InitGraphics()
	{
	}

	private void InitPixelMode(bool isOn, float scale)
	{
	}

	private void SwitchToPixelMode(float scale)
	{
	}

	private void InitDayTimeSettings(GraphicsSettingsPreset preset)
	{
	}

	public void DaytimeTick(float deltaTime)
	{
	}

	public void SetNight()
	{
	}

	public void SetDay()
	{
	}

	/// <summary>
	/// Returns IEnumerator, so it can run as a coroutine through StartCoroutine.
	/// </summary>
	private IEnumerator LightChangeC()
	{
		return null;
	}

	private void InitEffects(GraphicsEffectLevel level)
	{
	}

	/// <summary>
	/// Three preset assets chosen in the Inspector; InitDayTimeSettings receives only one
	/// GraphicsSettingsPreset.
	/// </summary>
	[Header("Graphics Presets")]
	public GraphicsSettingsPreset graphicsSettingsPresetLow;

	public GraphicsSettingsPreset graphicsSettingsPresetMid;

	public GraphicsSettingsPreset graphicsSettingsPresetHigh;

	[Header("Graphics Settings")]
	private RenderTexture rt;

	[Header("Day/Night Settings")]
	public float dayTimer;

	public float dayLength;

	/// <summary>
	/// Separate from GameController.dayState; writing one does not change the other.
	/// </summary>
	public DayState dayState;

	public float dayChangeTime;

	/// <summary>
	/// Private and not serialized, so it has no Inspector value and starts as its type's default.
	/// </summary>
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
}
