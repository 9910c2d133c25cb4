// Stand-in for the Unity engine's components that hold state: audio, Animator (its clips' events only), renderers, art, TextMesh, Camera and 2D physics.
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine
{
    /// <summary>Blank art: a name and nothing to draw.</summary>
    public class Texture : Object { public Texture(string name) { this.name = name; } }
    public class Sprite : Object { public Sprite(string name) { this.name = name; } }
    public class Font : Object { public Font(string name) { this.name = name; } }
    public class Mesh : Object { }
    public class Material : Object { public Texture mainTexture; public Material(string name) { this.name = name; } }

    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    /// <summary>A silent clip: only its length counts.</summary>
    public sealed class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    /// <summary>Plays nothing; isPlaying stays true for the length of what was played.</summary>
    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool mute;
        public AudioClip clip;
        float until;

        public bool isPlaying { get { return Time.time < until; } }
        public void Play() { until = Time.time + (clip != null ? clip.length : 0f); }
        public void Stop() { until = 0f; }
        public void Pause() { until = 0f; }
        public void PlayOneShot(AudioClip oneShot) { PlayOneShot(oneShot, 1f); }

        public void PlayOneShot(AudioClip oneShot, float volumeScale)
        {
            if (oneShot != null && Time.time + oneShot.length > until) until = Time.time + oneShot.length;
        }
    }

    /// <summary>An event of a state's clip: at its time the method is sent to the object's scripts, with its one argument.</summary>
    public sealed class AnimationEvent
    {
        public string state;
        public float time;
        public string functionName;
        public Object objectReferenceParameter;
    }

    /// <summary>
    /// Keeps the bools and the triggers set. No state machine runs and nothing moves; a state plays only
    /// its clip's events, which the scene builder gives. A trigger of a state's name enters it, and the
    /// default state is entered each time the object becomes active.
    /// </summary>
    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public List<string> triggers = new List<string>();
        public string defaultState;
        public AnimationEvent[] events = new AnimationEvent[0];
        string state;
        float stateTime, sent;
        bool playing;

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }

        public void SetTrigger(string name)
        {
            triggers.Add(name);
            if (System.Array.Exists(events, e => e.state == name)) Enter(name);
        }

        public void StopPlayback() { }

        void Enter(string name) { state = name; stateTime = 0f; sent = -1f; playing = true; }

        /// <summary>Runs a frame of the state: sends each event whose time has come to the object's live scripts.</summary>
        internal void Advance(float dt)
        {
            if (!enabled || !gameObject.activeInHierarchy) { playing = false; return; }
            if (!playing) Enter(defaultState);
            stateTime += dt;
            foreach (AnimationEvent e in events)
                if (e.state == state && e.time > sent && e.time <= stateTime) Host.SendAll(gameObject, e.functionName, e.objectReferenceParameter);
            sent = stateTime;
        }
    }

    public class Renderer : Component
    {
        Material _material;
        public bool useLightProbes = true;
        public ReflectionProbeUsage reflectionProbeUsage = ReflectionProbeUsage.BlendProbes;
        public ShadowCastingMode shadowCastingMode = ShadowCastingMode.On;
        public bool receiveShadows = true;

        public Material material
        {
            get { return _material ?? (_material = new Material(name)); }
            set { _material = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color = Color.white;
    }

    /// <summary>An orthographic camera over an 800 x 480 screen at 100 pixels a world unit.</summary>
    public class Camera : Behaviour
    {
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - 400f) / 100f, c.y + (p.y - 240f) / 100f, c.z + p.z);
        }
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1f;
    }

    public class Collider2D : Behaviour
    {
        internal virtual bool OverlapPoint(Vector2 p) { return false; }
        internal virtual bool Overlaps(Collider2D other) { return false; }
    }

    /// <summary>A box of size times the object's scale around its position.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        Vector2 Half
        {
            get { Vector3 s = transform.lossyScale; return new Vector2(System.Math.Abs(size.x * s.x) / 2f, System.Math.Abs(size.y * s.y) / 2f); }
        }

        internal override bool OverlapPoint(Vector2 p)
        {
            Vector3 c = transform.position;
            return System.Math.Abs(p.x - c.x) <= Half.x && System.Math.Abs(p.y - c.y) <= Half.y;
        }

        internal override bool Overlaps(Collider2D other)
        {
            var box = other as BoxCollider2D;
            if (box == null) return false;
            Vector3 a = transform.position, b = box.transform.position;
            return System.Math.Abs(a.x - b.x) <= Half.x + box.Half.x && System.Math.Abs(a.y - b.y) <= Half.y + box.Half.y;
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum ReflectionProbeUsage { Off, BlendProbes, BlendProbesAndSkybox, Simple }
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}
