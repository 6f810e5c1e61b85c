using UnityEngine;

public enum CameraStates
{
    Normal,
    BobFront
}

/// <summary>
/// Puts the camera at the point of its state each LateUpdate.
/// </summary>
public class CameraManager : MonoBehaviour
{
    public static CameraManager ins;
    public CameraStates cameraStates;
    public Transform cameraTransform;
    public Transform pointNormal;
    public Transform pointBobFront;

    private void Awake()
    {
        ins = this;
    }

    private void LateUpdate()
    {
        Transform point = cameraStates == CameraStates.BobFront ? pointBobFront : pointNormal;
        cameraTransform.position = point.position;
        cameraTransform.rotation = point.rotation;
    }
}
