using UnityEngine;

public class OneBlock : MonoBehaviour
{
	/// <summary>
	/// Public, so other components can call it either before or after this block's Start has run.
	/// </summary>
	public void SetBlockSize(float sizeXZ)
	{
	}

	private void Start()
	{
	}
}
