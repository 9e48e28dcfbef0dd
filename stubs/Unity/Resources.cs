// Stands in for Unity: Resources (the Resources folder beside the program, and the assets the host registers), TextAsset, ScriptableObject.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        internal byte[] bytes;
        public string text => new UTF8Encoding(false).GetString(bytes).TrimStart('\uFEFF');
    }

    public class ScriptableObject : Object { }

    public static class Resources
    {
        internal static Dictionary<string, Object> registered = new Dictionary<string, Object>();
        internal static Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        internal static Object Load(string path, Type type)
        {
            path = path.Trim('/');
            if (registered.TryGetValue(path, out var a) && As(a, type) is Object r) return r;
            var dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path) && !f.EndsWith(".meta")) : null;
            return file == null ? null : FromFile(path, file, type);
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            path = path.Trim('/');
            var prefix = path.Length == 0 ? "" : path + "/";
            var res = registered.Where(p => p.Key.StartsWith(prefix)).Select(p => As(p.Value, typeof(T))).ToList();
            var dir = Path.Combine(Root, path);
            if (Directory.Exists(dir))
                foreach (var f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Where(f => !f.EndsWith(".meta")).OrderBy(f => f, StringComparer.Ordinal))
                {
                    var p = Path.GetRelativePath(Root, f).Replace('\\', '/');
                    p = p.Substring(0, p.Length - Path.GetExtension(p).Length);
                    if (!registered.ContainsKey(p)) res.Add(FromFile(p, f, typeof(T)));
                }
            return res.OfType<T>().ToArray();
        }

        /// <summary>
        /// Frees nothing here, and the cache keeps every asset loaded from a file; Unity unloads
        /// assets that nothing references.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();

        static Object As(Object a, Type type) =>
            type.IsInstanceOfType(a) ? a : a is GameObject g && typeof(Component).IsAssignableFrom(type) ? g.GetComponent(type) : null;

        static Object FromFile(string path, string file, Type type)
        {
            bool text = type.IsAssignableFrom(typeof(TextAsset));
            // Only text assets and ScriptableObjects, read as JSON, load from files here, and any
            // other type gives null; Unity also loads textures, prefabs and other assets from
            // Resources.
            if (!text && !typeof(ScriptableObject).IsAssignableFrom(type)) return null;
            var key = path + "|" + (text ? "" : type.FullName);
            if (cache.TryGetValue(key, out var o)) return o;
            if (text) return cache[key] = new TextAsset { _name = Path.GetFileName(path), bytes = File.ReadAllBytes(file) };
            JObject json;
            try { json = JObject.Parse(File.ReadAllText(file)); } catch (JsonException) { return null; }
            if (type.IsAbstract) return null;
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so._name = Path.GetFileName(path);
            cache[key] = so;
            JsonSerializer.Create(SerializedFields.Settings).Populate(json.CreateReader(), so);
            return so;
        }
    }

    // Newtonsoft over what Unity serializes: public and [SerializeField] fields; an asset reference is given as its Resources path.
    internal class SerializedFields : DefaultContractResolver
    {
        internal static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new SerializedFields(),
            Converters = { new AssetPath() },
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };

        protected override List<MemberInfo> GetSerializableMembers(Type t)
        {
            if (t.Assembly == typeof(Object).Assembly && !typeof(Object).IsAssignableFrom(t)) return base.GetSerializableMembers(t);
            var res = new List<MemberInfo>();
            for (var b = t; b != null && b.Assembly != typeof(Object).Assembly; b = b.BaseType)
                res.AddRange(b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(f => !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && (f.IsPublic || f.GetCustomAttribute<SerializeField>() != null)));
            return res;
        }
        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization ms)
        {
            var p = base.CreateProperty(member, ms);
            if (member is FieldInfo) { p.Readable = true; p.Writable = true; }
            return p;
        }

        class AssetPath : JsonConverter
        {
            public override bool CanConvert(Type t) => typeof(Object).IsAssignableFrom(t);
            public override object ReadJson(JsonReader reader, Type t, object existing, JsonSerializer s) =>
                JToken.Load(reader) is JValue v && v.Type == JTokenType.String ? Resources.Load((string)v, t) : null;
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer s) => writer.WriteNull();
        }
    }
}
