// Stands in for Unity's rendering, camera, animation, audio and physics parts: they hold values and draw or play nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }
    public class Texture2D : Texture
    {
        byte[] data;
        /// <summary>
        /// LoadImage below keeps these dimensions, unlike Unity, which resizes the texture to the
        /// decoded image.
        /// </summary>
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        // The image is kept, not decoded; nothing is drawn, so reading pixels leaves it as it is.
        public bool LoadImage(byte[] data) { this.data = data; return data != null && data.Length > 0; }
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }
    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }
        /// <summary>
        /// The depth argument is dropped in this stub.
        /// </summary>
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }
    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }
    public static class LayerMask
    {
        static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        /// <summary>
        /// Only the built-in names above are known, so any layer added in a project's settings
        /// gives -1 here, where Unity gives its index.
        /// </summary>
        public static int NameToLayer(string layerName) => Array.IndexOf(builtIn, layerName);
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public int renderQueue { get; set; } = -1;
        public void SetVector(string name, Vector4 value) => values[name] = value;
        public void SetFloat(string name, float value) => values[name] = value;
        internal override Object CloneAsset()
        {
            var m = new Material { renderQueue = renderQueue };
            foreach (var kv in values) m.values[kv.Key] = kv.Value;
            return m;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] sharedMaterials = new Material[1];
        public Material sharedMaterial { get => sharedMaterials[0]; set => sharedMaterials[0] = value; }
        public int lightmapIndex = -1;
        public Vector4 lightmapScaleOffset = new Vector4(1, 1, 0, 0);
        // Like Unity, the first use of material(s) gives this renderer its own copies.
        bool own;
        public Material material => materials[0];
        public Material[] materials
        {
            get
            {
                if (!own) for (int i = 0; i < sharedMaterials.Length; i++) sharedMaterials[i] = sharedMaterials[i] == null ? new Material() : (Material)sharedMaterials[i].CloneAsset();
                own = true;
                return (Material[])sharedMaterials.Clone();
            }
        }
    }
    public class MeshRenderer : Renderer { }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public float depth;
        public int cullingMask = -1;
        public RenderTexture targetTexture;
        /// <summary>
        /// Renders nothing, so a targetTexture is left untouched, unlike Unity, which draws the
        /// camera's view into it.
        /// </summary>
        public void Render() { }

        // Half the view's height and width at distance z in front of the camera.
        Vector2 Half(float z)
        {
            float h = z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            return new Vector2(h * Screen.width / Screen.height, h);
        }
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            var h = Half(l.z);
            return new Vector3(0.5f + l.x / h.x / 2, 0.5f + l.y / h.y / 2, l.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var v = WorldToViewportPoint(p);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var h = Half(p.z);
            var l = new Vector3((p.x / Screen.width - 0.5f) * 2 * h.x, (p.y / Screen.height - 0.5f) * 2 * h.y, p.z);
            return transform.position + transform.rotation * l;
        }
    }

    public class Animator : Behaviour
    {
        internal string state;
        public void Play(string stateName) => Play(stateName, -1, 0);
        /// <summary>
        /// Only the state name is kept; layer and normalizedTime are ignored and no clip plays,
        /// whereas Unity starts that state at that time.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime) => state = stateName;
    }
    public class Animation : Behaviour { }

    public class AudioListener : Behaviour { }
    public class AudioClip : Object { }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public void Play() { }
        public void Stop() { }
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Font : Object
    {
        public void RequestCharactersInTexture(string characters, int size) { }
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public bool useGravity = true;
        public bool isKinematic;
        public CollisionDetectionMode collisionDetectionMode;
    }
    public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic, ContinuousSpeculative }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;
        internal Rigidbody attachedRigidbody => go.GetComponentInParent<Rigidbody>();
        internal abstract Vector3 Extents { get; }
        internal bool Overlaps(Collider o)
        {
            Vector3 a = transform.TransformPoint(center), b = o.transform.TransformPoint(o.center);
            if (this is SphereCollider s && o is SphereCollider t) return Vector3.Distance(a, b) <= s.Extents.x + t.Extents.x;
            Vector3 e = Extents + o.Extents, d = a - b;
            return Math.Abs(d.x) <= e.x && Math.Abs(d.y) <= e.y && Math.Abs(d.z) <= e.z;
        }
    }
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 Extents { get { var s = transform.lossyScale; return new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) / 2; } }
    }
    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override Vector3 Extents
        {
            get { var s = transform.lossyScale; float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); return new Vector3(r, r, r); }
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
    }
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }
}

// The game names this uGUI namespace in using lines and uses nothing from it.
namespace UnityEngine.UI { static class Unused { } }
