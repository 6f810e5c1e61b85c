/*
 * A pickup whose mesh eases toward an angle set by its world X, and which turns into a copy of its
 * catalogue item when collected.
 */
using UnityEngine;
public class CollectableObject : MonoBehaviour, ICollectable
{
    public InventoryItem inventoryItem;
    public Transform mesh;
    private float rotationSpeed = 2f;
    private void Update()
    {
        if (mesh != null)
        {
            // C# % keeps the dividend's sign: at x = 0, y = -180 % 360 = -180.
            float y = ((transform.position.x * 48.333f / 360f) - 180) % 360;
            Quaternion targetRotation = Quaternion.Euler(90, y + 60, 0);

            mesh.rotation = Quaternion.Lerp(mesh.rotation, targetRotation, rotationSpeed * Time.deltaTime);
        }
    }

    public Item Collect()
    {
        // Destroy only takes effect after the frame's update, so the return below still runs.
        Destroy(gameObject);
        return ItemManager.Instance.GetItem(inventoryItem).GetItemCopy();
    }
}
