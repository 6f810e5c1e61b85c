using UnityEngine;
using UnityEngine.UI;

public class OneBlockUiTips : MonoBehaviour
{
	public Vector3 target;

	public string info;

	public RectTransform tip;

	public Vector3 offset;

	private float timer;

	public bool useDistanceScale;

	public float scaleFactor;

	public Text phasesText;

	public Text tipText;

	public Slider fillProgress;

	public Text blocksCount;

	public Text tasks;

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// The target parameter hides the public target field inside this method.
	/// </summary>
	public void SetTip(string desc, Vector3 target, float showTime = -1f)
	{
	}

	public void SetShow(bool isShow)
	{
	}
}
