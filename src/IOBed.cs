/*
 * Activate toggles the camera between Normal and BobFront, and Sleeping puts the shared sleeping
 * controller into its Sleeping state.
 */
using UnityEngine;

public class IOBed : MonoBehaviour, IInteractable
{
    public Vector3 playerSavedPosition;
    public void Activate()
    {
        // Any camera state other than these two is left unchanged.
        if (CameraManager.ins.cameraStates == CameraStates.BobFront)
            CameraManager.ins.cameraStates = CameraStates.Normal;
        else if (CameraManager.ins.cameraStates == CameraStates.Normal)
            CameraManager.ins.cameraStates = CameraStates.BobFront;
    }
    public void Sleeping()
    {
        SleepingController.ins.state = State.Sleeping;
    }
}
