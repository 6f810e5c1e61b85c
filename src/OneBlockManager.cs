using UnityEngine;

// Singleton
public class OneBlockManager : MonoBehaviour
{
	/// <summary>
	/// Static, so one reference is shared by every OneBlockManager.
	/// </summary>
	private static OneBlockManager instance;

	public OneBlockPhase[] phases;

	public int phaseId;

	public OneBlockVitals vitals;

	public GameObject tut_3_go;

	/// <summary>
	/// Only a getter, so outside code cannot replace the instance through this property.
	/// </summary>
	public static OneBlockManager Instance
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

	public void AddInventoryItemOneBlock(InventoryItem inventoryItem)
	{
	}

	public bool CheckCondition()
	{
		return default(bool);
	}
}
