/*
 * Drives the one-block UI. Each frame it reads the current phase from the OneBlockManager
 * singleton and fills in the phase name, the remaining count, the needed item names and a progress
 * slider. It also pins a tip panel to a world point on screen. SetTip sets the text, target and
 * lifetime and shows the panel; a positive lifetime counts down in Update and then hides it.
 */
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
		SetShow(false);
	}

	/// <summary>
	/// Keeps the tip over its target on screen, counts its time down, and shows the phase's name,
	/// the blocks still needed and the progress through the phases.
	/// </summary>
	private void Update()
	{
		OneBlockManager manager = OneBlockManager.Instance;
		OneBlockPhasesCondition condition = manager.phases[manager.phaseId].condition;
		phasesText.text = manager.phases[manager.phaseId].name;
		blocksCount.text = condition.neededItems.Count.ToString();
		tasks.text = string.Join(", ", condition.neededItems.ConvertAll(item => ItemManager.Instance.GetItem(item).name));
		// Progress is the phase index over the last index: with 4 phases and phaseId 2 the slider
		// reads 2/3, and a single phase shows full.
		fillProgress.value = manager.phases.Length > 1 ? (float)manager.phaseId / (manager.phases.Length - 1) : 1f;

		Camera cam = Camera.main;
		tip.position = cam.WorldToScreenPoint(target + offset);
		if (useDistanceScale)
			tip.localScale = Vector3.one * scaleFactor / Mathf.Max(0.01f, Vector3.Distance(cam.transform.position, target));
		if (timer > 0f)
		{
			timer -= Time.deltaTime;
			if (timer <= 0f)
				SetShow(false);
		}
	}

	public void SetTip(string desc, Vector3 target, float showTime = -1f)
	{
		info = desc;
		this.target = target;
		timer = showTime;
		tipText.text = desc;
		SetShow(true);
	}

	public void SetShow(bool isShow)
	{
		tip.gameObject.SetActive(isShow);
	}
}
