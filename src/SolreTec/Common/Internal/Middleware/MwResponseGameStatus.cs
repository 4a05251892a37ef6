namespace SolreTec.Common.Internal.Middleware
{
	/// <summary>
	/// The server's answer to a game status request; a failed request names it in its
	/// GameTcpException.
	/// </summary>
	public class MwResponseGameStatus
	{
	}
}
