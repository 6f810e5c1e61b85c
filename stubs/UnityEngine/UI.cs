// Stand-in for Unity's UI, events, navigation mesh and scene manager (not the engine), with only
// the members that src/ calls. UI elements keep their state; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    /// Listeners added at run time stay with their event; a copy made by Instantiate starts with none.
    [Serializable]
    public class UnityEvent
    {
        [NonSerialized] List<UnityAction> listeners;
        List<UnityAction> Listeners => listeners ??= new List<UnityAction>();
        public void AddListener(UnityAction call) => Listeners.Add(call);
        public void RemoveAllListeners() => Listeners.Clear();
        public void Invoke() { foreach (UnityAction a in Listeners.ToArray()) a(); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Slider : Behaviour
    {
        public float minValue, maxValue = 1f;
        float _value;
        public float value { get => _value; set => _value = Mathf.Clamp(value, minValue, maxValue); }
    }

    public class VerticalLayoutGroup : Behaviour
    {
        public void SetLayoutVertical() { }
    }

    public class ContentSizeFitter : Behaviour
    {
        public void SetLayoutVertical() { }
    }
}

namespace UnityEngine.AI
{
    public struct NavMeshHit
    {
        public Vector3 position;
        public float distance;
        public bool hit;
    }

    public static class NavMesh
    {
        /// The walkable surface, a box that the host may set (a flat area at y = 0 by default); a point
        /// within maxDistance of it is found.
        public static Bounds surface = new Bounds(Vector3.zero, new Vector3(200f, 0f, 200f));

        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            Vector3 p = surface.ClosestPoint(sourcePosition);
            float d = (p - sourcePosition).magnitude;
            hit = new NavMeshHit { position = p, distance = d, hit = d <= maxDistance };
            return hit.hit;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public class AsyncOperation
    {
        public bool isDone => true;
    }

    /// The host owns the one scene that runs here, so a scene request is only recorded.
    public static class SceneManager
    {
        public static readonly List<string> requests = new List<string>();
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) { requests.Add("load " + sceneBuildIndex); return new AsyncOperation(); }
        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex) { requests.Add("unload " + sceneBuildIndex); return new AsyncOperation(); }
    }
}
