using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class OneBlockPhasesCondition
{
	/// <summary>
	/// Serialized so it appears in the Inspector, but private. Other code reads it only through the
	/// getter-only IsFinished.
	/// </summary>
	[SerializeField]
	private bool _isFinished;

	public List<InventoryItem> neededItems;

	public bool IsFinished
	{
		get
		{
			return _isFinished;
		}
	}

	/// <summary>
	/// Takes one of that kind off neededItems; the last one finishes the condition.
	/// </summary>
	public void AddBlock(InventoryItem inventoryItem)
	{
		if (neededItems.Remove(inventoryItem) && neededItems.Count == 0)
			_isFinished = true;
	}
}
