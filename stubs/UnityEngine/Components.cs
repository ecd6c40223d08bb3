// Stand-in for Unity's built-in components (audio, animation, rendering, particles, physics, camera): they only keep values.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool playOnAwake = true;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class AnimationCurve
    {
        public float timeStart, valueStart, timeEnd, valueEnd;
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve { timeStart = timeStart, valueStart = valueStart, timeEnd = timeEnd, valueEnd = valueEnd };
        }
    }

    public class AnimationClip : Object
    {
        public readonly Dictionary<string, AnimationCurve> curves = new Dictionary<string, AnimationCurve>();
        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
        {
            curves[relativePath + "/" + type.Name + "." + propertyName] = curve;
        }
    }

    public class Animation : Behaviour
    {
        public readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        public string lastPlayed;
        public bool Play() { lastPlayed = ""; return true; }
        public bool Play(string animation) { lastPlayed = animation; return true; }
        public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public int renderQueue = 2000;
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Color GetColor(string propertyName) { return colors.TryGetValue(propertyName, out Color c) ? c : Color.white; }
        public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
        public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial = new Material();
        Material m_material;
        public Material material { get { return m_material ?? (m_material = new Material()); } set { m_material = value; } }
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public bool sleeping { get; private set; }
        public void WakeUp() { sleeping = false; }
        public void Sleep() { sleeping = true; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;
    }

    public class Collision
    {
        public Collider collider;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 1f;
    }
}
