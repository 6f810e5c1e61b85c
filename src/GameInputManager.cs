using SimpleInputNamespace;
using UnityEngine;

public class GameInputManager : MonoBehaviour
{
	public static GameInputManager Instance
	{
		get
		{
			return _instance;
		}
	}

	private void Awake()
	{
		_instance = this;
		Init();
	}

	private void Init()
	{
		isPC = !Application.isMobilePlatform;
	}

	/// <summary>
	/// On-screen buttons only off PC; the cursor locked on PC when lockCursor is set.
	/// </summary>
	private void ControlInit()
	{
		foreach (GameObject button in mobileButtons)
		{
			button.SetActive(!isPC);
		}
		if (isPC && lockCursor)
		{
			Cursor.lockState = CursorLockMode.Locked;
			Cursor.visible = false;
		}
	}

	private void Start()
	{
		ControlInit();
	}

	private void Update()
	{
		Control();
	}

	private void Control()
	{
		if (isGamepad)
			ControlGamepad();
		else if (isPC)
			ControlPC();
		else
			ControlMobile();
	}

	/// <summary>
	/// WASD moves, the mouse looks, Space jumps, the left button fires, E or the right button acts.
	/// </summary>
	private void ControlPC()
	{
		Joystick = new Vector2((Input.GetKey(KeyCode.D) ? 1f : 0f) - (Input.GetKey(KeyCode.A) ? 1f : 0f),
			(Input.GetKey(KeyCode.W) ? 1f : 0f) - (Input.GetKey(KeyCode.S) ? 1f : 0f));
		Touchpad = new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
		JumpButton = Input.GetKey(KeyCode.Space);
		FireButton = Input.GetMouseButton(0);
		ActionButton = Input.GetKey(KeyCode.E) || Input.GetMouseButton(1);
	}

	private void ControlMobile()
	{
		Joystick = new Vector2(SimpleInput.GetAxis("Horizontal"), SimpleInput.GetAxis("Vertical"));
		Touchpad = touchpad.Value;
		JumpButton = SimpleInput.GetButton("Jump");
		FireButton = SimpleInput.GetButton("Fire");
		ActionButton = SimpleInput.GetButton("Action");
	}

	/// <summary>
	/// The left stick moves, the right stick looks; A jumps, X acts, the right bumper fires.
	/// </summary>
	private void ControlGamepad()
	{
		Joystick = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
		Touchpad = new Vector2(Input.GetAxis("RightStickX"), Input.GetAxis("RightStickY"));
		JumpButton = Input.GetKey(KeyCode.JoystickButton0);
		FireButton = Input.GetKey(KeyCode.JoystickButton5);
		ActionButton = Input.GetKey(KeyCode.JoystickButton2);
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
