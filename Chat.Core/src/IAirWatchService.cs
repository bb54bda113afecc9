/*
 * A contract that returns the app configuration as string key-value pairs.
 */
using System.Collections.Generic;
using Cirrious.CrossCore;

namespace Chat.Core
{
    public interface IAirWatchService
    {
        /*Airwatch*/
        Dictionary<string,string> ReadAppConfiguration();
    }
}
