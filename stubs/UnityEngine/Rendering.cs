// Stand-in for Unity's rendering parts (Camera, Light, Renderer, Material, Animator, ParticleSystem,
// RenderSettings...): no renderer is rebuilt; they hold the values the game sets and reads.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, SolidColor }
    public enum RenderingPath { VertexLit, Forward, DeferredShading = 3 }
    public enum LightShadows { None, Soft }

    public struct Rect
    {
        public float x { get; set; }
        public float y { get; set; }
        public float width { get; set; }
        public float height { get; set; }
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float nearClipPlane = 0.3f, farClipPlane = 1000f;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public RenderingPath renderingPath = RenderingPath.Forward;
        public RenderTexture targetTexture;

        // The first enabled Camera on an active object tagged "MainCamera".
        public static Camera main =>
            GameObject.FindGameObjectsWithTag("MainCamera").SelectMany(g => g.GetComponents<Camera>()).FirstOrDefault(c => c.enabled);
    }

    public class Light : Behaviour
    {
        public LightShadows shadows;
    }

    public class Shader : Object { }
    public class Sprite : Object { }
    public class RenderTexture : Object { }

    public class Material : Object
    {
        [NonSerialized] internal Renderer owner;
        /// <summary>
        /// Every material here starts with _Color, so HasProperty("_Color") is true whatever the
        /// shader, unlike Unity, where it depends on the shader's properties.
        /// </summary>
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color> { ["_Color"] = Color.white };
        public Shader shader;

        public Material(Shader shader) { this.shader = shader; name = ""; }
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
        }

        public Color color { get => colors["_Color"]; set => colors["_Color"] = value; }
        public bool HasProperty(string name) => colors.ContainsKey(name);
        public void SetColor(string name, Color value) => colors[name] = value;
    }

    // A renderer starts with one blank material; `material` and `materials` hand out the renderer's own
    // copies (made on first access, named "... (Instance)"), as Unity does.
    public class Renderer : Component
    {
        Material[] mats = { new Material((Shader)null) { name = "Default-Material" } };
        public bool enabled { get; set; } = true;

        public Material material
        {
            get => mats.Length == 0 ? null : Own(0);
            set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; }
        }
        public Material[] materials
        {
            get { for (int i = 0; i < mats.Length; i++) Own(i); return (Material[])mats.Clone(); }
            set => mats = (Material[])value.Clone();
        }

        Material Own(int i)
        {
            if (mats[i] != null && !ReferenceEquals(mats[i].owner, this))
                mats[i] = new Material(mats[i]) { name = mats[i].name + " (Instance)", owner = this };
            return mats[i];
        }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class OcclusionPortal : Component
    {
        public bool open = true;
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
    }

    // Keeps its parameters, so GetBool returns what SetBool set; a trigger reads as a set bool.
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public float speed = 1f;
        /// <summary>
        /// Any parameter name is stored here, while Unity's Animator only keeps the parameters its
        /// controller defines and logs a warning for others.
        /// </summary>
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
        public void SetTrigger(string name) => bools[name] = true;
    }

    public static class DynamicGI
    {
        /// <summary>
        /// Empty body, so nothing happens here; Unity updates the renderer's emissive colour for
        /// realtime global illumination.
        /// </summary>
        public static void SetEmissive(Renderer renderer, Color color) { }
    }

    public static class RenderSettings
    {
        public static bool fog;
        public static Color ambientLight;
        public static Rendering.AmbientMode ambientMode;
        public static float ambientIntensity, reflectionIntensity;

        static RenderSettings() { Defaults(); Engine.Resetting += Defaults; }
        static void Defaults()
        {
            fog = false; ambientLight = new Color(0.2f, 0.2f, 0.2f); ambientMode = Rendering.AmbientMode.Skybox;
            ambientIntensity = 1; reflectionIntensity = 1;
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum AmbientMode { Skybox, Flat = 3 }
}
