/*
 * Scales a block across X and Z to sizeXZ, keeping its height; Start reapplies the inspector
 * value.
 */
using UnityEngine;

public class OneBlock : MonoBehaviour
{
	public void SetBlockSize(float sizeXZ)
	{
		this.sizeXZ = sizeXZ;
		transform.localScale = new Vector3(sizeXZ, transform.localScale.y, sizeXZ);
	}

	private void Start()
	{
		SetBlockSize(sizeXZ);
	}

	public float sizeXZ = 1f;
}
