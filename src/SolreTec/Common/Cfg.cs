using System;
using System.Linq;

namespace SolreTec.Common
{
	public static class Cfg
	{
		/// <summary>
		/// True when the command line holds -test.
		/// </summary>
		public static bool TestMode => Environment.GetCommandLineArgs().Contains("-test");
	}
}
