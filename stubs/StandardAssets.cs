// Stand-in for Unity's Standard Assets image effects and the camera resolution scaler (not the
// assets): camera components that are switched on and off; nothing is rendered.
using UnityEngine;

namespace UnityStandardAssets.CinematicEffects
{
    public class Bloom : MonoBehaviour { }
    public class AmbientOcclusion : MonoBehaviour { }
    public class TonemappingColorGrading : MonoBehaviour { }
}

namespace UnityStandardAssets.ImageEffects
{
    public class BlurOptimized : MonoBehaviour { }
}

/// Renders the camera at a fraction of the screen's resolution.
public class CameraResolutionScaler : MonoBehaviour
{
    public float scale = 1f;
}
