/*
 * Checks ReferrerUtils' history of referrer ids, which is kept in a static list and in files under
 * Application.persistentDataPath. HandleReferrerError drops ids on some server errors and reports
 * the change as a game event. The class is not a SceneTest and works on the static state directly.
 */
using System.Collections.Generic;
using System.IO;
using org.ElvoMex.Core;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Internal;
using SolreTec.Common.GameComponents;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Utils;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class ReferrerTests
	{
		[Fact]
		public void DroppedReferrerLeavesTheHistoryAndTheNextBecomesCurrent()
		{
			// Resets the static list so ids from earlier tests don't leak into this history.
			ReferrerUtils.ReferrerIds = new List<long>();
			ReferrerUtils.SetReferrerId(11);
			ReferrerUtils.ReferrerId = 22;
			// Setting the property first and then calling SetReferrerId with the same id still
			// leaves 22 only once in the history.
			ReferrerUtils.SetReferrerId(22);
			Assert.Equal(22, ReferrerUtils.ReferrerId);
			Assert.Equal(new long[] { 11, 22 }, ReferrerUtils.ReferrerIds);
			Assert.Equal(("11,22", "22"), (Saved("ReferrerAllIds"), Saved("ReferrerIdLast")));

			MwGameEvent changed = null;
			Model.EventManager.Add("OnGameEvent", e => changed = (MwGameEvent)e);
			// A timeout is not treated as a referrer error: the call returns false and no game
			// event is raised.
			Assert.False(ReferrerUtils.HandleReferrerError(new GameTcpException<MwResponseGameStatus>("timeout")));
			Assert.Null(changed);

			// "record not found" drops the current id and makes the previous one current. It
			// rewrites both saved files and raises ReferrerChanged with the new id.
			Assert.True(ReferrerUtils.HandleReferrerError(new GameTcpException<MwResponseGameStatus>("record not found")));
			Assert.Equal(11, ReferrerUtils.ReferrerId);
			Assert.Equal(new long[] { 11 }, ReferrerUtils.ReferrerIds);
			Assert.Equal(("11", "11"), (Saved("ReferrerAllIds"), Saved("ReferrerIdLast")));
			Assert.Equal((GameEvent.EGameEventType.ReferrerChanged, 11L), (changed.Type, changed.Amount));

			// With hard set, even an unrelated message clears every id, leaving 0 and an empty
			// ReferrerIdStr.
			Assert.True(ReferrerUtils.HandleReferrerError(new GameTcpException<MwResponseGameStatus>("busy"), hard: true));
			Assert.Equal(0, ReferrerUtils.ReferrerId);
			Assert.Empty(ReferrerUtils.ReferrerIds);
			Assert.Equal("", GlobalModel.Instance.Get<string>("ReferrerIdStr"));
		}

		/// <summary>
		/// Reads the saved value stored in a file named by its key.
		/// </summary>
		private static string Saved(string key) => File.ReadAllText(Path.Combine(Application.persistentDataPath, key));
	}
}
