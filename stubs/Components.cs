// Stand-in for the engine's sound, rendering, animation, particle and camera components: each
// keeps the state that the game sets and reads, and draws or plays nothing (see README.md).
using System.Linq;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    /// <summary>Keeps the last trigger that was set; no state machine runs.</summary>
    public class Animator : Behaviour
    {
        public string lastTrigger;
        public void SetTrigger(string name) { lastTrigger = name; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        internal MinMaxCurve startLifetime, gravityModifier;
        public Vector3 boxSize;

        public void Play() { isPlaying = true; }
        public MainModule main { get { return new MainModule { system = this }; } }
        public ShapeModule shape { get { return new ShapeModule { box = boxSize }; } }

        public struct MinMaxCurve
        {
            public float constant;
        }

        /// <summary>Writes through to the system, as the engine's module does.</summary>
        public struct MainModule
        {
            internal ParticleSystem system;
            public MinMaxCurve startLifetime { get { return system.startLifetime; } set { system.startLifetime = value; } }
            public MinMaxCurve gravityModifier { get { return system.gravityModifier; } set { system.gravityModifier = value; } }
        }

        public struct ShapeModule
        {
            public Vector3 box;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Engine.Find(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
        }
    }
}
