namespace org.ElvoMex.Core
{
	public static class Constants
	{
		/// <summary>
		/// The event that the model raises when the field is set.
		/// </summary>
		public static string OnChanged(string field) => "On" + field + "Changed";
	}
}
