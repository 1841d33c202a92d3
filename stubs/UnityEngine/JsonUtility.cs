// Stand-in for UnityEngine.JsonUtility (the Unity engine can't be had here), with Unity's rules on
// Newtonsoft.Json: public fields and [SerializeField] private fields, no properties; a null string is
// written "", a null list [], a null [Serializable] class as its defaults; enums as numbers; FromJson
// keeps field initialisers for keys the text lacks and ignores unknown keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint) =>
            obj == null ? "" : Write(obj, obj.GetType()).ToString(prettyPrint ? Formatting.Indented : Formatting.None);

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json))
                return null;
            // Text that is not valid JSON makes JObject.Parse throw Newtonsoft's
            // JsonReaderException, whereas Unity throws ArgumentException for a JSON parse error.
            return Read(JObject.Parse(json), type, null);
        }

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            var chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                chain.Insert(0, t);
            foreach (Type t in chain)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && Serializable(f.FieldType))
                        yield return f;
        }

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string))
                return true;
            Type element = ElementType(t);
            if (element != null)
                return ElementType(element) == null && Serializable(element);
            if (typeof(Object).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t.IsGenericType)
                return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        static Type ElementType(Type t)
        {
            if (t.IsArray)
                return t.GetElementType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return t.GetGenericArguments()[0];
            return null;
        }

        static JToken Write(object value, Type type)
        {
            if (type == typeof(string))
                return new JValue((string)value ?? "");
            if (type.IsEnum)
                return new JValue(Convert.ToInt64(value));
            if (type.IsPrimitive)
                return new JValue(value);
            Type element = ElementType(type);
            if (element != null)
                return new JArray(((IEnumerable)value ?? new object[0]).Cast<object>().Select(v => Write(v, element)));
            if (value == null)
                value = Activator.CreateInstance(type, true);
            var obj = new JObject();
            foreach (FieldInfo f in Fields(type))
                obj[f.Name] = Write(f.GetValue(value), f.FieldType);
            return obj;
        }

        static object Read(JToken token, Type type, object existing)
        {
            if (type == typeof(string))
                return token.Type == JTokenType.Null ? null : token.ToString();
            if ((type.IsEnum || type.IsPrimitive) && token.Type == JTokenType.Null)
                return Activator.CreateInstance(type);
            if (type.IsEnum)
                return Enum.ToObject(type, token.Value<long>());
            if (type.IsPrimitive)
                return token.ToObject(type);
            Type element = ElementType(type);
            if (element != null)
            {
                IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
                if (token is JArray array)
                    foreach (JToken item in array)
                        list.Add(Read(item, element, null));
                if (!type.IsArray)
                    return list;
                Array result = Array.CreateInstance(element, list.Count);
                list.CopyTo(result, 0);
                return result;
            }
            object obj = existing ?? Activator.CreateInstance(type, true);
            if (token is JObject o)
                foreach (FieldInfo f in Fields(type))
                    if (o.TryGetValue(f.Name, out JToken v))
                        f.SetValue(obj, Read(v, f.FieldType, null));
            return obj;
        }
    }
}
