using SimpleInputNamespace;
using UnityEngine;

public class GameInputManager : MonoBehaviour
{
	public static GameInputManager Instance
	{
		get
		{
			return null;
		}
	}

	private void Awake()
	{
	}

	private void Init()
	{
	}

	private void ControlInit()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void Control()
	{
	}

	private void ControlPC()
	{
	}

	private void ControlMobile()
	{
	}

	private void ControlGamepad()
	{
	}

	private static GameInputManager _instance;

	/// <summary>
	/// Public so other scripts can read them; HideInInspector hides them from the Inspector, but
	/// Unity still serializes them.
	/// </summary>
	[HideInInspector]
	public Vector2 Touchpad = Vector2.zero;

	[HideInInspector]
	public Vector2 Joystick = Vector2.zero;

	[HideInInspector]
	public bool JumpButton;

	[HideInInspector]
	public bool FireButton;

	[HideInInspector]
	public bool ActionButton;

	public bool isPC;

	public bool lockCursor;

	public bool isGamepad;

	public GameObject[] mobileButtons;

	/// <summary>
	/// The type is fully qualified because inside this class the name Touchpad means the Vector2
	/// field declared above.
	/// </summary>
	public SimpleInputNamespace.Touchpad touchpad;
}
