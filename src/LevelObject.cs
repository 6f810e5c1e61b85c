/*
 * Parents one level's objects; Clear destroys its children and AutoSetID numbers all levels in
 * FindObjectsOfType order.
 */
using UnityEngine;

public class LevelObject : MonoBehaviour
{
	public void Clear()
	{
		foreach (Transform child in transform)
		{
			Destroy(child.gameObject);
		}
	}

	[ContextMenu("Auto Set ID")]
	private void AutoSetID()
	{
		LevelObject[] levels = FindObjectsOfType<LevelObject>();
		for (int i = 0; i < levels.Length; i++)
		{
			levels[i].id = i;
		}
	}

	public int id;
}
