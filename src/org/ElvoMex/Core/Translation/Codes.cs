/*
 * Maps each Unity SystemLanguage value to a short language code string through one extension
 * method, a switch with one case per handled language. Values not listed, including Unknown, share
 * the final fallback, so the method never returns null.
 */
using UnityEngine;

namespace org.ElvoMex.Core.Translation
{
	/// <summary>
	/// Helpers for ISO codes we keep per SystemLanguage (Unity stock enum).
	/// </summary>
	public static class Codes
	{
		/// <summary>
		/// Returns the language code for a Unity SystemLanguage.
		/// Falls back to "unc" for Unknown and unmapped values.
		/// </summary>
		public static string GetLanguageCode(this SystemLanguage sl)
		{
			// Each case returns directly, so the order of the cases does not matter and no value
			// can match two of them.
			switch (sl)
			{
				case SystemLanguage.Afrikaans:  return "af";
				case SystemLanguage.Arabic:     return "ar";
				case SystemLanguage.Basque:     return "eu";
				case SystemLanguage.Belarusian: return "be";
				case SystemLanguage.Bulgarian:  return "bg";
				case SystemLanguage.Catalan:    return "ca";
				// Plain Chinese yields the region form "zh-CN", while the two script-specific
				// values further down yield "zh-Hans" and "zh-Hant"; callers comparing codes must
				// treat these three as different strings.
				case SystemLanguage.Chinese:    return "zh-CN";
				case SystemLanguage.Czech:      return "cs";
				case SystemLanguage.Danish:     return "da";
				case SystemLanguage.Dutch:      return "nl";
				case SystemLanguage.English:    return "en";
				case SystemLanguage.Estonian:   return "et";
				case SystemLanguage.Faroese:    return "fo";
				case SystemLanguage.Finnish:    return "fi";
				case SystemLanguage.French:     return "fr";
				case SystemLanguage.German:     return "de";
				case SystemLanguage.Greek:      return "el";
				case SystemLanguage.Hebrew:     return "he";
				case SystemLanguage.Hungarian:  return "hu";
				case SystemLanguage.Icelandic:  return "is";
				case SystemLanguage.Indonesian: return "id";
				case SystemLanguage.Italian:    return "it";
				case SystemLanguage.Japanese:   return "ja";
				case SystemLanguage.Korean:     return "ko";
				case SystemLanguage.Latvian:    return "lv";
				case SystemLanguage.Lithuanian: return "lt";
				case SystemLanguage.Norwegian:  return "no";
				case SystemLanguage.Polish:     return "pl";
				case SystemLanguage.Portuguese: return "pt";
				case SystemLanguage.Romanian:   return "ro";
				case SystemLanguage.Russian:    return "ru";
				case SystemLanguage.SerboCroatian: return "sh";
				case SystemLanguage.Slovak:     return "sk";
				case SystemLanguage.Slovenian:  return "sl";
				case SystemLanguage.Spanish:    return "es";
				case SystemLanguage.Swedish:    return "sv";
				case SystemLanguage.Thai:       return "th";
				case SystemLanguage.Turkish:    return "tr";
				case SystemLanguage.Ukrainian:  return "uk";
				case SystemLanguage.Vietnamese: return "vi";
				case SystemLanguage.ChineseSimplified:  return "zh-Hans";
				case SystemLanguage.ChineseTraditional: return "zh-Hant";
				// Unknown is listed together with default, so it gives the same "unc" as any enum
				// value not named above or cast from an out-of-range integer.
				case SystemLanguage.Unknown:
				default:                        return "unc";
			}
		}
	}
}
