// Stand-in for the Unity engine (UnityEngine.dll): the built-in components and assets the scripts use.
// Nothing is drawn or heard: renderers, cameras and audio sources keep the state the scripts set
// (what plays), animators play their states' clips for the clips' events, and cameras do the
// orthographic screen/world mapping.
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material _material;
        public bool enabled { get; set; } = true;
        public Material material { get { return _material ?? (_material = new Material { name = "Default-Material" }); } set { _material = value; } }
        public Material sharedMaterial { get { return material; } set { _material = value; } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class MeshRenderer : Renderer { }
    public class ParticleSystemRenderer : Renderer { }

    public class Material : Object
    {
        internal readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; } = 64;
        public virtual int height { get; set; } = 64;
    }

    public enum TextureFormat { Alpha8 = 1, RGBA32 = 4 }

    public class Texture2D : Texture
    {
        internal Color[] pixels;
        internal bool applied;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height, format, mipChain, false) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain, bool linear)
        {
            this.width = width; this.height = height;
            pixels = new Color[width * height];
        }
        public void SetPixels(Color[] colors) { SetPixels(0, 0, width, height, colors); }
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++)
                    pixels[(y + j) * width + x + i] = colors[j * blockWidth + i];
            applied = false;
        }
        public void SetPixels32(Color32[] colors)
        {
            for (int i = 0; i < colors.Length && i < pixels.Length; i++)
                pixels[i] = new Color(colors[i].r / 255f, colors[i].g / 255f, colors[i].b / 255f, colors[i].a / 255f);
            applied = false;
        }
        public void Apply() { applied = true; }
    }

    public class MovieTexture : Texture
    {
        internal bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    // A clip: its length in seconds and the events it sends as it passes their times.
    public class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
        public AnimationEvent[] events { get; set; } = new AnimationEvent[0];
    }

    public class AnimationEvent
    {
        public float time { get; set; }
        public string functionName { get; set; }
    }

    // An animator's states, each playing the clip of its name.
    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }
    public class Animation : Behaviour { }

    public class AudioSource : Behaviour
    {
        // Every clip started, by name, in order: the host shows the sounds of a frame from it.
        internal readonly List<string> played = new List<string>();
        public float volume { get; set; } = 1f;
        public float spatialBlend { get; set; }
        public void PlayOneShot(AudioClip clip) { played.Add(clip == null ? "(none)" : clip.name); Player.Sound(this, clip); }
        public void Stop() { played.Clear(); }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) { return state == name; }
    }

    // Play asks for a state; at the animator's update the last state asked for in the frame starts
    // its clip from the controller (the state already playing goes on), and the clip advances by
    // game time, sending its events to the scripts on the animator's object, loop after loop.
    // Bools are kept; nothing is drawn.
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        internal string state = "";
        string asked;
        AnimationClip clip;
        float time;
        public float speed { get; set; } = 1f;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public void Play(string stateName) { asked = stateName; }
        // The events whose times the clip passes in this step, its start included; an event that
        // plays another state ends the rest of this one's.
        internal void Update(float delta)
        {
            if (asked != null && asked != state)
            {
                state = asked;
                time = 0;
                clip = runtimeAnimatorController == null ? null : Array.Find(runtimeAnimatorController.animationClips, c => c.name == state);
            }
            asked = null;
            if (clip == null || !enabled || speed * delta <= 0) return;
            float from = time, to = time += speed * delta, length = Math.Max(clip.length, 0.001f);
            for (float loop = (float)Math.Floor(from / length) * length; loop <= to; loop += length)
                foreach (var e in clip.events)
                {
                    float at = loop + e.time;
                    if ((at > from || from == 0) && at <= to && asked == null && !destroyed) Player.SendTo(gameObject, e.functionName);
                }
        }
        public void Stop() { speed = 0f; }
        public bool GetBool(string name) { bool b; return bools.TryGetValue(name, out b) && b; }
        public void SetBool(string name, bool value) { bools[name] = value; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset { get; set; }
        internal virtual Rect Bounds() { var p = transform.position; return new Rect(p.x + offset.x, p.y + offset.y, 0, 0); }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
        // The box in world space: offset and size follow the object's scale.
        internal override Rect Bounds()
        {
            var p = transform.position; var s = transform.lossyScale;
            float w = Math.Abs(size.x * s.x), h = Math.Abs(size.y * s.y);
            return new Rect(p.x + offset.x * s.x - w / 2, p.y + offset.y * s.y - h / 2, w, h);
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        // The collider under the origin: the scripts cast with a zero direction, a point query.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return new RaycastHit2D { collider = Player.ColliderAt(origin) }; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
        public Color backgroundColor { get; set; }
        public static Camera main
        {
            get
            {
                foreach (var g in Player.Objects())
                    if (g.tag == "MainCamera") { var c = g.GetComponent<Camera>(); if (c != null && c.enabled) return c; }
                return null;
            }
        }
        // Orthographic: the view's height is twice orthographicSize, centred on the camera.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float k = 2 * orthographicSize / Screen.height; var c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * k, c.y + (p.y - Screen.height / 2f) * k, c.z + p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            float k = Screen.height / (2 * orthographicSize); var c = transform.position;
            return new Vector3(Screen.width / 2f + (p.x - c.x) * k, Screen.height / 2f + (p.y - c.y) * k, p.z - c.z);
        }
    }
}
