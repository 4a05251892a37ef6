using System;

namespace org.ElvoMex.Tools.Internal
{
	/// <summary>
	/// A request to the game server that failed, with the server's message.
	/// </summary>
	public class GameTcpException<TResponse> : Exception
	{
		public GameTcpException(string message) : base(message)
		{
		}
	}
}
