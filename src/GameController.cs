using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
	public static GameController Instance
	{
		get
		{
			return null;
		}
	}

	private void Awake()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public bool SetPause(bool isPaused)
	{
		return default(bool);
	}

	private void LoadLevelScene()
	{
	}

	public void SaveWorldState()
	{
	}

	public void LoadWorldState()
	{
	}

	public void DeathSaveOverride()
	{
	}

	private static GameController instance;

	[Header("time passed")]
	public float gameTime;

	/// <summary>
	/// GraphicManager has its own dayState field of the same type; the two are separate values.
	/// </summary>
	public DayState dayState;

	public bool isPaused;

	private float deltaTime;
}
