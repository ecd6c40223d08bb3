// Stand-in for Unity's built-in components (audio, animation, rendering, particles, physics, camera): they only keep values (not the clips, curves and colours, which nothing reads).
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool playOnAwake = true;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Only sets isPlaying, and nothing plays; unlike Unity, the flag stays true until Stop
        /// rather than clearing when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class AnimationCurve
    {
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) { return new AnimationCurve(); }
    }

    public class AnimationClip : Object
    {
        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) { }
    }

    public class Animation : Behaviour
    {
        public bool Play() { return true; }
        public bool Play(string animation) { return true; }
        public void AddClip(AnimationClip clip, string newName) { }
    }

    public class Material : Object
    {
        public int renderQueue = 2000;
        public Color color;
        public void SetColor(string propertyName, Color color) { }
        public void SetTextureOffset(string propertyName, Vector2 offset) { }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial = new Material();
        Material m_material;
        /// <summary>
        /// Unity gives a copy of sharedMaterial on first access; this gives a new default Material
        /// instead.
        /// </summary>
        public Material material { get { return m_material ?? (m_material = new Material()); } }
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
