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
			return default(bool);
		}
	}

	public void AddBlock(InventoryItem inventoryItem)
	{
	}
}
