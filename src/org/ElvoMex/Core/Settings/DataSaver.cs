using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace org.ElvoMex.Core.Settings
{
	public static class DataSaver
	{
		/// <summary>
		/// Writes the value's text to the file key in the persistent data folder; a list is written
		/// as its items joined by commas.
		/// </summary>
		public static void Save(object value, string key)
		{
			string text = value is IEnumerable items and not string
				? string.Join(",", items.Cast<object>())
				: System.Convert.ToString(value, CultureInfo.InvariantCulture);
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(System.IO.Path.Combine(Application.persistentDataPath, key), text);
		}
	}
}
