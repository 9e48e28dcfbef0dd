// Stands in for I2 Localization: ScriptLocalization.Get and LocalizationManager.CurrentLanguage.
// Terms come from the Resources text asset "I2Languages" (CSV: Key,English,Russian,...; one term a line).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		private static string[] languages;
		private static Dictionary<string, string[]> terms;

		// The column named after the system language, English when there is no such column.
		public static string CurrentLanguage
		{
			get
			{
				Load();
				string name = Application.systemLanguage.ToString();
				return Array.IndexOf(languages, name) > 0 ? name : "English";
			}
		}

		internal static string GetTermTranslation(string term)
		{
			string language = CurrentLanguage;
			return terms.TryGetValue(term, out var row) ? row[Array.IndexOf(languages, language)] : term;
		}

		private static void Load()
		{
			if (terms != null) return;
			string[] lines = Resources.Load<TextAsset>("I2Languages").text.Replace("\r", "").Split('\n');
			languages = lines[0].Split(',');
			terms = new Dictionary<string, string[]>();
			for (int i = 1; i < lines.Length; i++)
				if (lines[i].Length > 0) { var row = lines[i].Split(','); terms[row[0]] = row; }
		}
	}

	public static class ScriptLocalization
	{
		public static string Get(string term) { return LocalizationManager.GetTermTranslation(term); }
	}
}
