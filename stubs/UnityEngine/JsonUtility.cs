// Stand-in for Unity's JsonUtility, handing on to Newtonsoft.Json with Unity's field rules.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class JsonUtility
    {
        static readonly JsonSerializerSettings s_Settings = new JsonSerializerSettings { ContractResolver = new FieldsOnly() };

        /// <summary>The JSON must be an object; only public and [SerializeField] fields are filled.</summary>
        public static T FromJson<T>(string json)
        {
            if (!IsObjectType(typeof(T))) { throw new ArgumentException("JSON must represent an object type."); }
            return JsonConvert.DeserializeObject<T>(json, s_Settings);
        }

        /// <summary>Writes public and [SerializeField] fields; null gives "" and a non-object value "{}".</summary>
        public static string ToJson(object obj)
        {
            if (obj == null) { return ""; }
            if (!IsObjectType(obj.GetType())) { return "{}"; }
            return JsonConvert.SerializeObject(obj, s_Settings);
        }

        static bool IsObjectType(Type t)
        {
            return !t.IsPrimitive && !t.IsEnum && t != typeof(string) && t != typeof(decimal) && !typeof(IEnumerable).IsAssignableFrom(t);
        }

        /// <summary>Unity's rules: instance fields that are public or [SerializeField], no properties, no dictionaries.</summary>
        class FieldsOnly : DefaultContractResolver
        {
            protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
            {
                var result = new List<JsonProperty>();
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) { continue; }
                        if (typeof(IDictionary).IsAssignableFrom(f.FieldType)) { continue; }
                        JsonProperty p = CreateProperty(f, memberSerialization);
                        p.Readable = p.Writable = true;
                        result.Add(p);
                    }
                }
                return result;
            }
        }
    }
}
