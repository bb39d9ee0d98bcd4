// Stand-in for Unity's PlayerPrefs: int, float and string values by key, kept in
// <Application.persistentDataPath>/playerprefs.json (written at each change, read at EngineHost.Boot).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static bool loaded;

		static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

		internal static void Load()
		{
			loaded = true;
			values.Clear();
			if (!File.Exists(FilePath)) return;
			using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(FilePath));
			foreach (JsonProperty p in doc.RootElement.EnumerateObject())
			{
				if (p.Value.ValueKind == JsonValueKind.String) values[p.Name] = p.Value.GetString();
				else if (p.Value.GetRawText().IndexOfAny(new[] { '.', 'e', 'E' }) >= 0) values[p.Name] = p.Value.GetSingle();
				else values[p.Name] = p.Value.GetInt32();
			}
		}

		static T Get<T>(string key, T defaultValue)
		{
			if (!loaded) Load();
			return values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
		}

		static void Set(string key, object value)
		{
			if (!loaded) Load();
			values[key] = value;
			Save();
		}

		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
		public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);
		public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value ?? "");
		public static bool HasKey(string key) { if (!loaded) Load(); return values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (!loaded) Load(); values.Remove(key); Save(); }
		public static void DeleteAll() { values.Clear(); loaded = true; Save(); }

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			using var stream = File.Create(FilePath);
			using var w = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true });
			w.WriteStartObject();
			foreach (var kv in values)
			{
				if (kv.Value is string s) w.WriteString(kv.Key, s);
				else if (kv.Value is int i) w.WriteNumber(kv.Key, i);
				else
				{
					// Floats always keep a decimal point, so they read back as floats.
					string f = ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture);
					if (f.IndexOfAny(new[] { '.', 'E', 'N', 'I' }) < 0) f += ".0";
					w.WritePropertyName(kv.Key);
					w.WriteRawValue(f);
				}
			}
			w.WriteEndObject();
		}
	}
}
