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
			return instance;
		}
	}

	private void Awake()
	{
		instance = this;
	}

	private void Start()
	{
		phaseId = vitals.phase;
		NextBlock();
	}

	/// <summary>
	/// Counts a broken block toward the phase; a finished phase starts the next one. Then the next
	/// block of the current phase is put in place.
	/// </summary>
	public void AddInventoryItemOneBlock(InventoryItem inventoryItem)
	{
		phases[phaseId].condition.AddBlock(inventoryItem);
		if (CheckCondition())
		{
			phaseId++;
			vitals.phase = phaseId;
			UIManager.Instance.oneblock.SetTip(phases[phaseId].name, transform.position, 3f);
			if (phaseId == 1)
				tut_3_go.SetActive(true);
		}
		NextBlock();
	}

	/// <summary>
	/// True when the current phase is finished and a next phase exists.
	/// </summary>
	public bool CheckCondition()
	{
		return phases[phaseId].condition.IsFinished && phaseId < phases.Length - 1;
	}

	private void NextBlock()
	{
		GameObject[] blocks = phases[phaseId].blocks;
		GameObject block = Instantiate(blocks[Random.Range(0, blocks.Length)], transform.position, Quaternion.identity);
		block.GetComponent<OneBlock>().SetBlockSize(1f);
	}
}
