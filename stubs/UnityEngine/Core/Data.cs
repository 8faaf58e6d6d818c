// Stand-ins for UnityEngine.PlayerPrefs and UnityEngine.JsonUtility (Unity engine). PlayerPrefs keeps its values in a
// JSON file (FilePath) so that a choice survives a restart; JsonUtility reads public fields with System.Text.Json,
// strictly, and gives missing nested classes, lists and arrays back empty.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, JsonElement> s_values;
        private static string s_filePath = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        public static string FilePath
        {
            get { return s_filePath; }
            set
            {
                s_filePath = value;
                s_values = null;
            }
        }

        private static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (s_values == null)
                {
                    s_values = File.Exists(s_filePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(s_filePath))
                        : new Dictionary<string, JsonElement>();
                }

                return s_values;
            }
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out int i) ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = JsonSerializer.SerializeToElement(value);
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = JsonSerializer.SerializeToElement(value);
        }

        public static void SetString(string key, string value)
        {
            Values[key] = JsonSerializer.SerializeToElement(value);
        }

        /// <summary>
        /// Nothing reaches the file unless Save is called, unlike Unity, which also writes
        /// preferences to disk when the application quits.
        /// </summary>
        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(s_filePath)));
            File.WriteAllText(s_filePath, JsonSerializer.Serialize(Values));
        }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// Public fields and, by System.Text.Json's default, public properties are read, unlike
        /// Unity's JsonUtility, which reads fields only, including private ones marked
        /// SerializeField.
        /// </summary>
        private static readonly JsonSerializerOptions s_options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return default;
            }

            T result;
            try
            {
                result = JsonSerializer.Deserialize<T>(json, s_options);
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }

            FillMissing(result);
            return result;
        }

        private static void FillMissing(object value)
        {
            if (value is IList list)
            {
                foreach (object item in list)
                {
                    FillMissing(item);
                }

                return;
            }

            if (value == null || value is string || value.GetType().IsPrimitive)
            {
                return;
            }

            foreach (FieldInfo f in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                object fieldValue = f.GetValue(value);
                if (fieldValue == null && f.FieldType != typeof(string) && f.FieldType.IsClass)
                {
                    fieldValue = f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType);
                    f.SetValue(value, fieldValue);
                }

                if (f.FieldType.IsClass)
                {
                    FillMissing(fieldValue);
                }
            }
        }
    }
}
