using System.Collections.Generic;

namespace org.ElvoMex.Core.Translation
{
	public interface ITextRepository
	{
		IReadOnlyDictionary<string, string> Translations { get; }

		/// <summary>
		/// The text of the key, or null.
		/// </summary>
		string Get(string key);
	}
}
