using UnityEngine;

public class LevelObject : MonoBehaviour
{
	public void Clear()
	{
	}

	/// <summary>
	/// Shown in the component's Inspector context menu; Unity calls it by reflection, so it can
	/// stay private.
	/// </summary>
	[ContextMenu("Auto Set ID")]
	private void AutoSetID()
	{
	}

	public int id;
}
