// Stand-in for the Unity engine's built-in components (not the engine): physics queries against
// box and sphere colliders, rigidbody forces, sound, particles, animation, rendering state and
// cameras, with only the members that src/ calls. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public bool isKinematic;
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            // The velocity changes at once, scaled by Time.deltaTime, and isKinematic is not
            // checked; Unity applies forces at the next physics step and ignores them on kinematic
            // bodies.
            if (mode == ForceMode.Force || mode == ForceMode.Acceleration) force *= Time.deltaTime;
            velocity += mode == ForceMode.Impulse || mode == ForceMode.Force ? force / mass : force;
        }
        /// <summary>
        /// The position is ignored, so no torque results, unlike Unity.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force) => AddForce(force, mode);
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        public Vector3 center;
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        internal abstract bool Ray(Vector3 origin, Vector3 dir, out float distance, out Vector3 normal);
        public abstract Vector3 ClosestPoint(Vector3 position);
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Bounds bounds
        {
            get
            {
                // Only scale and centre are applied and rotation is ignored, so a rotated box is
                // treated as axis-aligned, for bounds and for raycasts alike; in Unity the raycast
                // hits the rotated box.
                Vector3 s = Vector3.Scale(size, transform.lossyScale);
                return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
        public override Vector3 ClosestPoint(Vector3 position) => bounds.ClosestPoint(position);
        internal override bool Ray(Vector3 o, Vector3 d, out float distance, out Vector3 normal)
        {
            Bounds b = bounds;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            normal = Vector3.zero;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { b.min.x, b.min.y, b.min.z }, maxs = { b.max.x, b.max.y, b.max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-8f)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i]) { distance = 0; return false; }
                    continue;
                }
                float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
                if (t1 > t2) (t1, t2) = (t2, t1);
                if (t1 > tmin)
                {
                    tmin = t1;
                    var n = new float[3];
                    n[i] = -Math.Sign(ds[i]);
                    normal = new Vector3(n[0], n[1], n[2]);
                }
                tmax = Math.Min(tmax, t2);
            }
            distance = tmin;
            return tmin <= tmax && tmin >= 0;
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        float worldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
        public override Vector3 ClosestPoint(Vector3 position)
        {
            Vector3 c = transform.TransformPoint(center), d = position - c;
            return d.magnitude <= worldRadius ? position : c + d.normalized * worldRadius;
        }
        internal override bool Ray(Vector3 o, Vector3 d, out float distance, out Vector3 normal)
        {
            Vector3 c = transform.TransformPoint(center), oc = o - c;
            float b = Vector3.Dot(oc, d), disc = b * b - (oc.sqrMagnitude - worldRadius * worldRadius);
            distance = disc < 0 ? -1 : -b - (float)Math.Sqrt(disc);
            normal = (o + d * distance - c).normalized;
            return distance >= 0;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform => collider?.transform;
        public Rigidbody rigidbody => collider?.attachedRigidbody;
    }

    public static class Physics
    {
        /// <summary>
        /// With no mask given, every layer is tested here, Ignore Raycast included; Unity's
        /// overloads use Physics.DefaultRaycastLayers, which leave that layer out.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) => Raycast(origin, direction, out hitInfo, float.PositiveInfinity, -1);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) => Raycast(origin, direction, out hitInfo, maxDistance, -1);
        /// The nearest enabled collider on the ray within maxDistance; one that holds the origin is not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            Vector3 dir = direction.normalized;
            float best = maxDistance;
            foreach (Collider c in Host.All<Collider>())
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (c.Ray(origin, dir, out float d, out Vector3 n) && d > 0 && d <= best)
                {
                    best = d;
                    hitInfo = new RaycastHit { point = origin + dir * d, normal = n, distance = d, collider = c };
                }
            }
            return hitInfo.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Host.All<Collider>().Where(c => c.enabled && (c.ClosestPoint(position) - position).magnitude <= radius).ToArray();
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    /// Plays nothing; it keeps the play state, and a clip stops playing once its length has passed.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        bool playing;
        float startTime;
        public void Play() { playing = true; startTime = Time.time; }
        public void Stop() => playing = false;
        public bool isPlaying => playing && clip != null && Time.time - startTime < clip.length;
    }

    public class ParticleSystem : Component
    {
        bool playing;
        public void Play() => playing = true;
        public void Stop() => playing = false;
        public bool isPlaying => playing && gameObject.activeInHierarchy;
    }

    public struct AnimatorStateInfo
    {
        public int fullPathHash;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        /// <summary>
        /// The layer index is ignored, and the state is named after the first bool set true, or
        /// idle, rather than taken from a state machine as in Unity.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo { fullPathHash = StringToHash("Base Layer." + (bools.FirstOrDefault(b => b.Value).Key ?? "idle")) };
        /// A stable hash of the name (FNV-1a).
        public static int StringToHash(string name)
        {
            unchecked
            {
                int h = (int)2166136261;
                foreach (char ch in name) h = (h ^ ch) * 16777619;
                return h;
            }
        }
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true from then on, as no clip ever ends.
        /// </summary>
        public bool Play() => isPlaying = true;
    }

    public class Material : Object
    {
        readonly Dictionary<int, float> floats = new Dictionary<int, float>();
        public Color color = Color.white;
        public Material() { }
        public Material(Material source) { name = source.name; color = source.color; floats = new Dictionary<int, float>(source.floats); }
        public void SetFloat(string name, float value) => SetFloat(Shader.PropertyToID(name), value);
        public void SetFloat(int nameID, float value) => floats[nameID] = value;
        public float GetFloat(string name) => GetFloat(Shader.PropertyToID(name));
        public float GetFloat(int nameID) => floats.TryGetValue(nameID, out float v) ? v : 0f;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial = new Material();
        bool instanced;
        /// The renderer's own copy, made on first use, as in Unity.
        public Material material
        {
            get { if (!instanced) { sharedMaterial = new Material(sharedMaterial); instanced = true; } return sharedMaterial; }
            set { sharedMaterial = value; instanced = true; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[2];
        public int positionCount { get => positions.Length; set => Array.Resize(ref positions, value); }
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public enum LightShadows { None, Hard, Soft }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f;
        public LightShadows shadows;
    }

    public class Sprite : Object { }

    public enum FilterMode { Point, Bilinear, Trilinear }

    public class RenderTexture : Object
    {
        public int width, height;
        public FilterMode filterMode;
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor;
        public RenderTexture targetTexture;
        public float fieldOfView = 60f;
        /// <summary>
        /// Whether the camera is enabled is not checked; Unity's Camera.main returns only an
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
        /// Perspective projection to pixels; z is the depth in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            // The screen size is always used, even with a targetTexture set; Unity uses the
            // camera's own pixel rect, or the texture's size.
            float f = Screen.height * 0.5f / (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float z = local.z == 0 ? 1e-5f : local.z;
            return new Vector3(Screen.width * 0.5f + local.x * f / z, Screen.height * 0.5f + local.y * f / z, local.z);
        }
    }

    public class Canvas : Behaviour
    {
        public Rect pixelRect => new Rect(0, 0, Screen.width, Screen.height);
        /// <summary>
        /// Does nothing here; Unity rebuilds the layout of every canvas.
        /// </summary>
        public static void ForceUpdateCanvases() { }
    }
}
