namespace SolreTec.Common.Utils
{
	using System.Collections.Generic;
	using System.Linq;
	using org.ElvoMex.Core;
	using org.ElvoMex.Core.Settings;
	using org.ElvoMex.Tools;
	using org.ElvoMex.Tools.Internal;
	using SolreTec.Common.GameComponents;
	using SolreTec.Common.Internal.Middleware;

	public static class ReferrerUtils
	{
		/// <summary>
		/// Assigning goes through SetReferrerId, so the string fields and the saved history stay in
		/// step.
		/// </summary>
		public static long ReferrerId
		{
			get => GlobalModel.GetLong("ReferrerId");
			set => SetReferrerId(value);
		}

		public static List<long> ReferrerIds
		{
			// The getter returns the stored list itself; a change to it is saved only after
			// assigning it to this property again.
			get => GlobalModel.GetList<long>("ReferrerAllIds", new List<long>());
			set
			{
				GlobalModel.Set("ReferrerAllIds", value);
				DataSaver.Save(ReferrerIds, "ReferrerAllIds");
			}
		}


		public static void SetReferrerId(long value)
		{
			Model.Set("ReferrerId", value);
			// Zero is stored as an empty string, meaning no referrer.
			Model.Set("ReferrerIdStr", value == 0 ? "" : value.ToString());
			GlobalModel.Set("ReferrerIdStr", value == 0 ? "" : value.ToString());
			GlobalModelFields.ReferrerId = value;
			DataSaver.Save(value, "ReferrerIdLast");

			var items = ReferrerIds;
			// Zero is never added to the history.
			if (!items.Contains(value) && value != 0)
			{
				items.Add(value);
				ReferrerIds = items;
			}
		}

		public static bool HandleReferrerError(GameTcpException<MwResponseGameStatus> requestError, bool hard = false)
		{
			// A "record not found" or over-length message from the server, or the hard flag, makes
			// the current ID be dropped.
			if ((requestError.Message.Contains("record not found") ||
			     requestError.Message.Contains("The input value must not exceed 12 digits")) || hard)
			{
				// This removes the ID from the stored history; the next line reads the entry that
				// now comes first, and the history is saved without the ID.
				ReferrerIds.Remove(ReferrerId);
				var id = ReferrerIds.FirstOrDefault();
				ReferrerIds = ReferrerIds;
				// When the history is empty this sets zero, so no referrer is used.
				SetReferrerId(id);
				Model.EventManager.Invoke("OnGameEvent", new MwGameEvent
				{
					Type = GameEvent.EGameEventType.ReferrerChanged,
					Amount = ReferrerId
				});
				return true;
			}

			return false;
		}
	}
}
