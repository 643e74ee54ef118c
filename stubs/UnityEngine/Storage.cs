// Stand-in for Unity's engine API (PlayerPrefs, JsonUtility). Not Unity: PlayerPrefs live in prefs.json under
// Application.persistentDataPath, saved on every change; JsonUtility maps public (and [SerializeField]) fields with Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly object gate = new object();
        static JObject prefs;
        static string File => Path.Combine(Application.persistentDataPath, "prefs.json");

        static JObject Prefs => prefs ??= System.IO.File.Exists(File) ? JObject.Parse(System.IO.File.ReadAllText(File)) : new JObject();

        static void Set(string key, JToken value)
        {
            lock (gate) { Prefs[key] = value; Save(); }
        }
        static T Get<T>(string key, T defaultValue, JTokenType type)
        {
            lock (gate) return Prefs.TryGetValue(key, out var v) && v.Type == type ? v.ToObject<T>() : defaultValue;
        }

        public static void SetString(string key, string value) => Set(key, value);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue, JTokenType.String);
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue, JTokenType.Integer);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue, JTokenType.Float);
        public static bool HasKey(string key) { lock (gate) return Prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { lock (gate) { Prefs.Remove(key); Save(); } }
        public static void DeleteAll() { lock (gate) { Prefs.RemoveAll(); Save(); } }

        public static void Save()
        {
            lock (gate)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(File));
                System.IO.File.WriteAllText(File, Prefs.ToString());
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public static class JsonUtility
    {
        // Fields only, as Unity serializes them: public ones and private ones marked [SerializeField].
        sealed class FieldResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type type) =>
                type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)))
                    .Cast<MemberInfo>().ToList();
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var p = base.CreateProperty(member, memberSerialization);
                p.Readable = p.Writable = true;
                return p;
            }
        }

        static readonly JsonSerializerSettings settings = new JsonSerializerSettings { ContractResolver = new FieldResolver() };

        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint) =>
            obj == null ? "" : JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json, settings);
    }
}
