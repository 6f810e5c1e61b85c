/*
 * A star pickup whose mesh eases toward a local yaw set by its world X. Collecting it destroys it
 * and returns a copy of the star item.
 */
using UnityEngine;
public class ICStar : MonoBehaviour, ICollectable
{
    public Transform mesh;
    private float rotationSpeed = 2f;
    private void Update()
    {
        if (mesh != null)
        {
            float y = ((transform.position.x * 48.333f / 360f) - 180) % 360;
            // At x = 0, y = -180, so the yaw is 180 + 180 + 30 = 390, the same as 30 degrees.
            Quaternion targetRotation = Quaternion.Euler(0, 180 - y + 30, 0);

            mesh.localRotation = Quaternion.Lerp(mesh.localRotation, targetRotation, rotationSpeed * Time.deltaTime);
        }
    }

    public Item Collect()
    {
        Destroy(gameObject);
        return ItemManager.Instance.GetItem(InventoryItem.ITEM_16_STAR).GetItemCopy();
    }
}
