using System.Collections;
using UnityEngine;
public class Hook : MonoBehaviour
{
    public float gravity;
    public float speed;
    public float minY;
    public GameObject[] showHideUi;
    public Transform fromPoint;
    public GameObject hook;
    public LineRenderer line;
    /// <summary>
    /// As a field, the hit result persists between calls and frames.
    /// </summary>
    private RaycastHit hit;
    private Vector3 newHookPoint;
    public void Fire()
    {
    }
    private IEnumerator IHook()
    {
        return default;
    }
    /// <summary>
    /// LateUpdate runs after every Update in the frame.
    /// </summary>
    private void LateUpdate()
    {
    }
}
