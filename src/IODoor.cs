/*
 * Swings the door pivot between 0 and 90 degrees around its local Y axis each time it is
 * activated.
 */
using Invector.vItemManager;
using UnityEngine;

public class IODoor : MonoBehaviour, IInteractable
{
    public bool opened;
    public Transform doorPoint;
    private void Start()
    {
        // Start applies the Inspector flag so the pivot matches the opened value from the first
        // frame.
        if (opened) OpenDoor();
        else CloseDoor();
    }
    public void Activate()
    {
        ChangeState();
    }
    private void ChangeState()
    {
        opened = !opened;
        if (opened) OpenDoor();
        else CloseDoor();
    }
    private void OpenDoor()
    {
        doorPoint.transform.localEulerAngles = new Vector3(0, 90, 0);
    }

    private void CloseDoor()
    {
        doorPoint.transform.localEulerAngles = new Vector3(0, 0, 0);
    }
}
