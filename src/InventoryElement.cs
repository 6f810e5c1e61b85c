using System;

/// <summary>
/// Unity serializes this inline inside its owner, not as a shared reference.
/// </summary>
[Serializable]
public class InventoryElement
{
	public Item item;

	public int count;

	public int id;
}
