/*
 * Throws a hook from fromPoint along a gravity arc, reels it back and hands any catch to the
 * Inventory. Fire starts the IHook coroutine, and the hook object's active state is the in-flight
 * flag: Fire checks it, and LateUpdate uses it to show the rope.
 */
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
    private RaycastHit hit;
    private Vector3 newHookPoint;
    /// <summary>
    /// Throws the hook unless it already flies; the UI in showHideUi hides until it is back.
    /// </summary>
    public void Fire()
    {
        // The hook stays active from the coroutine's first line to its last, so this blocks a
        // second throw.
        if (hook.activeSelf)
            return;
        foreach (GameObject go in showHideUi)
            go.SetActive(false);
        StartCoroutine(IHook());
    }
    /// <summary>
    /// The hook flies forward under gravity until it drops below minY or hits a collectable, then
    /// comes back with what it caught, which goes into the Inventory.
    /// </summary>
    private IEnumerator IHook()
    {
        hook.SetActive(true);
        hook.transform.position = fromPoint.position;
        Vector3 velocity = fromPoint.forward * speed;
        Transform caught = null;
        while (caught == null && hook.transform.position.y > minY)
        {
            // Gravity is added before the step is taken. With speed 10, gravity 10 and a 0.02 s
            // frame, the first step is (forward*10 + down*0.2)*0.02.
            velocity += Vector3.down * gravity * Time.deltaTime;
            Vector3 step = velocity * Time.deltaTime;
            // The ray spans only this frame's step, so a collectable in the path is caught before
            // the hook passes it. Hits on other colliders are ignored and the hook moves on.
            if (Physics.Raycast(hook.transform.position, step, out hit, step.magnitude)
                && (hit.collider.GetComponentInParent<ICollectable>() != null || hit.collider.GetComponentInParent<WaterItemChest>() != null))
                caught = hit.collider.transform;
            else
                hook.transform.position += step;
            yield return null;
        }
        // Each frame the hook moves speed units per second toward fromPoint's current position, so
        // it ends within 0.01 of it even if the thrower moved.
        while ((hook.transform.position - fromPoint.position).magnitude > 0.01f)
        {
            newHookPoint = Vector3.MoveTowards(hook.transform.position, fromPoint.position, speed * Time.deltaTime);
            hook.transform.position = newHookPoint;
            if (caught != null)
                caught.position = newHookPoint;
            yield return null;
        }
        if (caught != null && caught.GetComponentInParent<ICollectable>() != null)
            Inventory.Instance.Add(caught.GetComponentInParent<ICollectable>().Collect().InventoryItem, true);
        else if (caught != null)
            foreach (InventoryItem inventoryItem in caught.GetComponentInParent<WaterItemChest>().Collect())
                Inventory.Instance.Add(inventoryItem, true);
        hook.SetActive(false);
        foreach (GameObject go in showHideUi)
            go.SetActive(true);
    }
    private void LateUpdate()
    {
        line.enabled = hook.activeSelf;
        line.SetPosition(0, fromPoint.position);
        line.SetPosition(1, hook.transform.position);
    }
}
