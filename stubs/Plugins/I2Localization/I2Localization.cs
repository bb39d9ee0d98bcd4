// Stands in for I2 Localization (I2.Loc), the localization asset: terms per language read from the
// project's terms file Resources/Localization.json ({ "Language": { "term": "text" } }).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		static Dictionary<string, Dictionary<string, string>> languages;
		static string currentLanguage = "English";

		internal static Dictionary<string, Dictionary<string, string>> Languages
		{
			get {
				if (languages == null) {
					string file = Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.json");
					languages = File.Exists(file)
						? JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(file))
						: new Dictionary<string, Dictionary<string, string>>();
				}
				return languages;
			}
		}

		// A language the terms file lacks keeps the current one.
		public static string CurrentLanguage
		{
			get { return currentLanguage; }
			set { if (value != null && Languages.ContainsKey(value)) currentLanguage = value; }
		}
	}

	public static class ScriptLocalization
	{
		// FixForRTL only matters to drawing right-to-left text, which nothing here draws.
		public static string Get(string Term, bool FixForRTL = true)
		{
			Dictionary<string, string> terms;
			string text;
			if (Term != null && LocalizationManager.Languages.TryGetValue(LocalizationManager.CurrentLanguage, out terms)
				&& terms.TryGetValue(Term, out text))
				return text;
			return Term;
		}

		public static string dream { get { return Get("dream"); } }
	}

	public class SetLanguage : MonoBehaviour
	{
		public string _Language;

		public void ApplyLanguage()
		{
			LocalizationManager.CurrentLanguage = _Language;
		}
	}
}
