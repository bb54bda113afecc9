/*
 * Implements the app-configuration interface by returning a new, empty dictionary on each call.
 */
using Cirrious.CrossCore.Core;
using System.Collections.Generic;

namespace Chat.Core
{
	public class DefaultAirWatchService : IAirWatchService
	{
		public Dictionary<string, string> ReadAppConfiguration()
		{
			return new Dictionary<string, string>();
		}
	}
}
