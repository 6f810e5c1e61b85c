// Stand-in for the Invector third-person controller asset (not the asset): the item marker, the
// controller and input components, and the bullet marker, with only the members that src/ calls.
using UnityEngine;

namespace Invector.vItemManager
{
    /// Marks a world object as an item of one kind.
    public class vItem : MonoBehaviour
    {
        public InventoryItem inventoryItem;
        public InventoryItem GetItem() => inventoryItem;
    }
}

namespace Invector.vCharacterController
{
    public class vThirdPersonController : MonoBehaviour
    {
        public void RotateToPoint(Vector3 point)
        {
            Vector3 d = point - transform.position;
            d.y = 0;
            if (d != Vector3.zero) transform.rotation = Quaternion.LookRotation(d);
        }
    }

    public class vThirdPersonInput : MonoBehaviour
    {
        public Vector3 lookPosition;
        public void RotateToPosition(Vector3 position) => lookPosition = position;
    }

    public class vShooterMeleeInput : MonoBehaviour
    {
        public float interactDistance = 2f;
        public LayerMask interactLayer = -1;
    }
}

/// Marks a bullet object.
public class vBullet : MonoBehaviour { }
