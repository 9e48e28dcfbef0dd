// Stands in for Unity: Material, Shader, Texture, Texture2D, Sprite, Renderer and the other rendering types (values are held, nothing is drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        /// <summary>
        /// Does nothing in this stub, unlike Unity, where it sets the named float for every shader.
        /// </summary>
        public static void SetGlobalFloat(string name, float value) { }
    }

    public class Material : Object
    {
        [NonSerialized] Dictionary<string, object> values = new Dictionary<string, object>();
        public Shader shader { get; set; }
        T Get<T>(string key, T fallback) => values.TryGetValue(key, out var v) ? (T)v : fallback;
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        /// <summary>
        /// Set-only in this stub; Unity's mainTexture can also be read.
        /// </summary>
        public Texture mainTexture { set => SetTexture("_MainTex", value); }
        public Color GetColor(string name) => Get(name, Color.white);
        public void SetColor(string name, Color value) => values[name] = value;
        public float GetFloat(string name) => Get(name, 0f);
        public void SetFloat(string name, float value) => values[name] = value;
        public void SetTexture(string name, Texture value) => values[name] = value;
        public Vector2 GetTextureOffset(string name) => Get(name + "_ST.offset", new Vector2(0, 0));
        public void SetTextureOffset(string name, Vector2 value) => values[name + "_ST.offset"] = value;
        public Vector2 GetTextureScale(string name) => Get(name + "_ST.scale", new Vector2(1, 1));
        public void SetTextureScale(string name, Vector2 value) => values[name + "_ST.scale"] = value;
        internal override Object CloneAsset()
        {
            var m = (Material)MemberwiseClone();
            m.values = new Dictionary<string, object>(values);
            return m;
        }
    }

    public class Texture : Object
    {
    }

    public enum TextureFormat { ARGB32 = 5 }
    public enum TextureWrapMode { Clamp = 1 }

    public class Texture2D : Texture
    {
        [NonSerialized] Color32[] pixels;
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; pixels = new Color32[width * height]; }
        public int width { get; private set; }
        public int height { get; private set; }
        public TextureWrapMode wrapMode { get; set; }
        public Color32[] GetPixels32() => (Color32[])pixels.Clone();
        public void SetPixels32(Color32[] colors) => Array.Copy(colors, pixels, Math.Min(colors.Length, pixels.Length));
        public bool Resize(int width, int height)
        {
            this.width = width; this.height = height; pixels = new Color32[width * height];
            return true;
        }
        public void Apply() { }
        internal override Object CloneAsset()
        {
            var t = (Texture2D)MemberwiseClone();
            t.pixels = (Color32[])pixels.Clone();
            return t;
        }
    }

    public class RenderTexture : Texture { }

    public class Sprite : Object
    {
    }

    public class Renderer : Component
    {
        [SerializeField] Material[] m_Materials = { new Material() };
        public bool enabled { get; set; } = true;
        /// <summary>
        /// Gives the shared material itself here; Unity's getter first gives the renderer its own
        /// copy of the material and returns that.
        /// </summary>
        public Material material { get => m_Materials[0]; set => m_Materials[0] = value; }
        public Material sharedMaterial => m_Materials[0];
        public Material[] materials => m_Materials;
    }

    public class MeshRenderer : Renderer { }
    public class LineRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public RenderTexture targetTexture { get; set; }
        public float orthographicSize { get; set; } = 5;
    }

    public class Collider : Component { }

    public class TextMesh : Component
    {
        public string text { get; set; }
    }

    public partial class Component
    {
        public Renderer renderer => GetComponent<Renderer>();
        public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();
    }
}
