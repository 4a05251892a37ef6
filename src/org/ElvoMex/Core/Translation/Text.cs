/*
 * Static entry point for translated text: keys beginning with "app." are looked up in a shared
 * repository, other strings pass through unchanged, and optional arguments are filled in with
 * SmartFormat. The Sf getter, GetFormat and GetOrDefault create the repository from the "ru"
 * resources when it is still null.
 */
using System;
using System.Collections.Generic;
using SmartFormat;
using SmartFormat.Core.Settings;

namespace org.ElvoMex.Core.Translation
{
	public static class Text
	{
		static SmartFormatter sf;

		public static SmartFormatter Sf
		{
			get
			{
				if (Repository is null)
					Init(new[] { "ru" });

				return sf;
			}
		}

		public static ITextRepository Repository { get; set; }

		public static void Init(IEnumerable<string> languageCodes)
		{
			Repository = TextRepository.FromResources(languageCodes);
			sf = Smart.CreateDefaultSmartFormat();
			// The formatter kept in sf throws on format errors; Get and GetOrDefault format
			// through the static Smart.Format instead.
			sf.Settings.Formatter.ErrorAction = FormatErrorAction.ThrowError;
		}

		/// <summary>
		/// Return clean format
		/// </summary>
		/// <param name="format">Translation key</param>
		/// <returns>Translated string</returns>
		public static string GetFormat(string format)
		{
			if (!format.StartsWith("app."))
				return format;

			if (Repository is null)
				Init(new[] { "ru" });

			try
			{
				return Repository.Get(format) ?? "";
			}
			catch (Exception)
			{
				return null;
			}
		}

		public static string GetOrDefault(
			string format,
			string def,
			params object[] args)
		{
			if (Repository is null)
				Init(new[] { "ru" });

			if (string.IsNullOrEmpty(format))
				return def;

			var str = def;
			if (Repository.Translations.ContainsKey(format))
				str = Repository.Get(format);

			if (args.Length > 0)
				return Smart.Format(str, args);

			return str;
		}

		/// <summary>
		/// Return translated string
		/// </summary>
		/// <param name="format">Translation key</param>
		/// <param name="args">Format args</param>
		/// <returns>Translated string</returns>
		public static string Get(
			string format,
			params object[] args)
		{
			if (string.IsNullOrEmpty(format))
				return format;

			if (args.Length > 0)
				return Smart.Format(_Get(format), args);

			return _Get(format);
		}

		static string _Get(string key)
		{
			if (!key.StartsWith("app."))
				return key;
			// This path does not call Init; with no repository the lookup throws and the catch
			// returns the key unchanged.
			try
			{
				if (Repository.Translations.ContainsKey(key))
					return Repository.Get(key);

				return key;
			}
			catch (Exception)
			{
				return key;
			}
		}
	}
}
