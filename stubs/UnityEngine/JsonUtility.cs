// Stand-in for the Unity engine's JsonUtility: the public fields of [Serializable] classes and
// structs, lists and arrays. A field holding a UnityEngine.Object is written as its instance id
// and read back as that object while it lives. As the engine's serializer does, a list, array or
// nested class that the text doesn't hold is read as empty, never null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object obj, bool prettyPrint = false)
        {
            if (obj == null) return "";
            using var stream = new MemoryStream();
            using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = prettyPrint }))
                WriteObject(writer, obj);
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        /// <summary>
        /// Text that is not valid JSON makes JsonDocument.Parse throw a JsonException here, where
        /// Unity throws an ArgumentException.
        /// </summary>
        public static object FromJson(string json, Type type)
        {
            using JsonDocument doc = JsonDocument.Parse(json);
            return ReadObject(doc.RootElement, type);
        }

        /// <summary>
        /// Only public fields are taken: a private field marked [SerializeField] is left out here,
        /// while Unity serializes it.
        /// </summary>
        static IEnumerable<FieldInfo> Fields(Type type) =>
            type.GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && Serializable(f.FieldType));

        /// <summary>
        /// A list or array whose elements are themselves lists or arrays passes this check and is
        /// written and read, whereas Unity skips such nested containers.
        /// </summary>
        static bool Serializable(Type t) =>
            t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) ||
            (t.IsArray && Serializable(t.GetElementType())) ||
            (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0])) ||
            (!t.IsArray && !t.IsGenericType && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(IEnumerable).IsAssignableFrom(t));

        static Type ElementType(Type t) => t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];

        static bool IsList(Type t) => t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>));

        static void WriteObject(Utf8JsonWriter writer, object obj)
        {
            writer.WriteStartObject();
            if (obj != null)
                foreach (FieldInfo f in Fields(obj.GetType()))
                {
                    writer.WritePropertyName(f.Name);
                    WriteValue(writer, f.FieldType, f.GetValue(obj));
                }
            writer.WriteEndObject();
        }

        static void WriteValue(Utf8JsonWriter writer, Type type, object value)
        {
            if (type == typeof(string)) writer.WriteStringValue((string)value ?? "");
            else if (type == typeof(bool)) writer.WriteBooleanValue((bool)value);
            else if (type.IsEnum) writer.WriteNumberValue(Convert.ToInt64(value));
            else if (type == typeof(float) || type == typeof(double)) writer.WriteRawValue(Convert.ToDouble(value).ToString("R", CultureInfo.InvariantCulture));
            else if (type.IsPrimitive) writer.WriteNumberValue(Convert.ToInt64(value));
            else if (typeof(Object).IsAssignableFrom(type))
            {
                writer.WriteStartObject();
                writer.WriteNumber("instanceID", Object.IsNull((Object)value) ? 0 : ((Object)value).GetInstanceID());
                writer.WriteEndObject();
            }
            else if (IsList(type))
            {
                writer.WriteStartArray();
                if (value != null)
                    foreach (object item in (IEnumerable)value) WriteValue(writer, ElementType(type), item);
                writer.WriteEndArray();
            }
            else WriteObject(writer, value);
        }

        static object ReadObject(JsonElement element, Type type)
        {
            // There is no check for a type derived from UnityEngine.Object, which Unity's FromJson
            // refuses with an ArgumentException.
            object obj = Activator.CreateInstance(type, true);
            foreach (FieldInfo f in Fields(type))
            {
                if (element.ValueKind == JsonValueKind.Object && element.TryGetProperty(f.Name, out JsonElement value))
                    f.SetValue(obj, ReadValue(value, f.FieldType));
                else if (f.GetValue(obj) == null && (IsList(f.FieldType) || (!f.FieldType.IsPrimitive && f.FieldType != typeof(string) && !typeof(Object).IsAssignableFrom(f.FieldType))))
                    f.SetValue(obj, IsList(f.FieldType) ? MakeList(f.FieldType, new List<object>()) : ReadObject(default, f.FieldType));
            }
            return obj;
        }

        static object ReadValue(JsonElement value, Type type)
        {
            if (type == typeof(string)) return value.GetString();
            if (type == typeof(bool)) return value.GetBoolean();
            if (type.IsEnum) return Enum.ToObject(type, value.GetInt64());
            if (type.IsPrimitive) return Convert.ChangeType(value.GetDouble(), type, CultureInfo.InvariantCulture);
            if (typeof(Object).IsAssignableFrom(type))
            {
                int id = value.GetProperty("instanceID").GetInt32();
                return Object.Live.TryGetValue(id, out Object o) && !Object.IsNull(o) && type.IsInstanceOfType(o) ? o : null;
            }
            if (IsList(type)) return MakeList(type, value.EnumerateArray().Select(v => ReadValue(v, ElementType(type))).ToList());
            return ReadObject(value, type);
        }

        static object MakeList(Type type, List<object> items)
        {
            Type element = ElementType(type);
            if (type.IsArray)
            {
                Array array = Array.CreateInstance(element, items.Count);
                for (int i = 0; i < items.Count; i++) array.SetValue(items[i], i);
                return array;
            }
            var list = (IList)Activator.CreateInstance(type);
            foreach (object item in items) list.Add(item);
            return list;
        }
    }
}
