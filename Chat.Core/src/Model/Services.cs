/*
 * Event data for network state changes, and a read-only snapshot of request timing statistics. The
 * snapshot takes its totals and counts in the constructor, derives averages on demand and renders
 * them as three text lines.
 */
using System;
using System.Text;
using Chat.Core.Helpers;

namespace Chat.Core.Model
{
    public class ConnectionChangedEventArgs : EventArgs
    {
        public ConnectionChangedEventArgs(bool newState, bool justGotNetworkBack = false)
        {
            HasNetwork = newState;
            JustGotNetworkBack = justGotNetworkBack;
        }

        public bool HasNetwork { get; private set; }
        /// <summary>
        /// Unlike HasNetwork, this property stays publicly settable after construction.
        /// </summary>
        public bool JustGotNetworkBack { get; set; }
    }
   
    public class NetworkStatistics
    {
        public NetworkStatistics(double minTime, double maxTime, double totalTime, double totalWaitTime, double totalFailTime, int waitCount,
                                    int successCount, int failedCount)
        {
            MinTime = minTime;
            MaxTime = maxTime;
            TotalTime = totalTime;
            TotalWaitTime = totalWaitTime;
            TotalFailTime = totalFailTime;
            WaitCount = waitCount;
            SuccessCount = successCount;
            FailedCount = failedCount;
        }

        public double MinTime { get; private set; }
        public double MaxTime { get; private set; }
        public double TotalTime { get; private set; }
        public double TotalWaitTime { get; private set; }
        public double TotalFailTime { get; private set; }
        public int WaitCount { get; private set; }
        public int SuccessCount { get; private set; }
        public int FailedCount { get; private set; }
        /// <summary>
        /// Example: TotalTime 12.0 across SuccessCount 4 gives 3.0. AverageWaitTime divides by
        /// WaitCount the same way.
        /// </summary>
        public double AverageSucessTime { get { return TotalTime / SuccessCount; } }
        /// <summary>
        /// Guarded against no failures: TotalFailTime 3.0 over 2 failures gives 1.5, and zero
        /// failures gives 0.
        /// </summary>
        public double AverageFailTime { get { return (FailedCount != 0) ? TotalFailTime / FailedCount : 0; } }
        public double AverageWaitTime { get { return TotalWaitTime / WaitCount; } }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // The format 0,0.000 groups thousands and keeps at least two integer digits and three
            // decimals. For example, 1234.5 prints as 1,234.500 and 3 prints as 03.000.
            sb.AppendLine(StringHelper.FormatEx("Min: {0:0,0.000}, Max: {1:0,0.000}, Avg: {2:0,0.000}", MinTime, MaxTime, AverageSucessTime));
            sb.AppendLine(StringHelper.FormatEx("Counts: Success: {0} -  Fail: {1}", SuccessCount, FailedCount));
            sb.AppendLine(StringHelper.FormatEx("Average time: Wait: {0:0,0.000} - Fail: {1:0,0.000}",
                                                AverageWaitTime, AverageFailTime));

            return sb.ToString();
        }
    }
}
