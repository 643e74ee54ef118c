// Stand-in for Unity's engine API (PlayerPrefs, JsonUtility). Not Unity: PlayerPrefs live in prefs.json under
// Application.persistentDataPath, saved on every change; JsonUtility maps public fields with Newtonsoft.Json.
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
        static string FilePath => Path.Combine(Application.persistentDataPath, "prefs.json");
        static JObject Prefs => prefs ??= File.Exists(FilePath) ? JObject.Parse(File.ReadAllText(FilePath)) : new JObject();

        public static void SetString(string key, string value) { lock (gate) { Prefs[key] = value; Save(); } }
        public static string GetString(string key, string defaultValue = "")
        {
            lock (gate) return Prefs.TryGetValue(key, out var v) && v.Type == JTokenType.String ? (string)v : defaultValue;
        }
        public static bool HasKey(string key) { lock (gate) return Prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { lock (gate) { Prefs.Remove(key); Save(); } }

        public static void Save()
        {
            lock (gate)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                File.WriteAllText(FilePath, Prefs.ToString());
            }
        }
    }

    public static class JsonUtility
    {
        // Public instance fields only, as Unity serializes them (no properties).
        sealed class FieldResolver : DefaultContractResolver
        {
            /// <summary>
            /// Only public fields are taken here. Unity's JsonUtility also writes private fields
            /// marked SerializeField, and it leaves out Dictionary fields, which Newtonsoft.Json
            /// writes as JSON objects.
            /// </summary>
            protected override List<MemberInfo> GetSerializableMembers(Type type) =>
                type.GetFields(BindingFlags.Instance | BindingFlags.Public)
                    .Where(f => !f.IsDefined(typeof(NonSerializedAttribute))).Cast<MemberInfo>().ToList();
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
