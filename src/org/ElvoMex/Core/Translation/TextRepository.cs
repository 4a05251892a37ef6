using System.Collections.Generic;
using UnityEngine;

namespace org.ElvoMex.Core.Translation
{
	public class TextRepository : ITextRepository
	{
		private readonly Dictionary<string, string> _translations = new();

		public IReadOnlyDictionary<string, string> Translations => _translations;

		public string Get(string key) => _translations.TryGetValue(key, out string text) ? text : null;

		/// <summary>
		/// Reads the text asset Translations/code of each code, one key=value a line; a key of an
		/// earlier code wins, and a code with no asset adds nothing.
		/// </summary>
		public static TextRepository FromResources(IEnumerable<string> languageCodes)
		{
			var repository = new TextRepository();
			foreach (string code in languageCodes)
			{
				TextAsset asset = Resources.Load<TextAsset>("Translations/" + code);
				if (asset == null)
				{
					continue;
				}

				foreach (string line in asset.text.Split('\n'))
				{
					int separator = line.IndexOf('=');
					if (separator > 0)
					{
						repository._translations.TryAdd(line.Substring(0, separator).Trim(), line.Substring(separator + 1).TrimEnd('\r'));
					}
				}
			}

			return repository;
		}
	}
}
