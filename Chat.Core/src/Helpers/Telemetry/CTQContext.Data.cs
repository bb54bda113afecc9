/*
 * Holds the timing records used by CTQContext. These include flags for failure and partial timing,
 * stages stamped with a caller and start time, and start/end intervals. Per-name partial data
 * groups intervals with running totals. AddStage appends stages only until the context has ended.
 */
namespace Chat.Core.Helpers.Telemetry
{
    /// <summary>
    /// Times one named operation, with stages and paused sub-intervals (partials).
    /// </summary>
    public partial class CTQContext
    {
        public bool Failed { get; set; }

        public bool HasPartials { get; set; }

        public bool PartialInProgress { get; set; }

        public void AddStage(string stageName, string callerName, double startTime)
        {
            if (Ended) return;
            Stages.Add(new CTQStage(stageName, callerName, startTime));
        }
    }

    public class CTQTimeData
    {
        public double StartTime { get; set; }
        public double EndTime { get; set; }

        public CTQTimeData()
        {
        }

        public CTQTimeData(double startTime, double endTime = 0)
        {
            StartTime = startTime;
            EndTime = endTime;
        }

        /// <summary>
        /// An EndTime of 0 or less is returned as is, so an open interval reports 0. Start 100 and
        /// end 250 give 150.
        /// </summary>
        public double Duration { get { return EndTime > 0 ? EndTime - StartTime : EndTime; } }
    }

    class CTQPartialData
    {
        public string Name { get; set; }

        /// <summary>
        /// Intervals recorded under one partial name; the constructor starts the list empty and the
        /// totals at zero.
        /// </summary>
        public System.Collections.Generic.LinkedList<CTQTimeData> Partials { get; set; }

        public double TotalTime { get; set; }

        public double AverageTime { get; set; }

        public bool IncludeInTotalTime { get; set; }

        public bool InProgress { get; set; }

        public bool AllowOverlapping { get; set; }

        public CTQPartialData(string name, bool includeInTotalTime)
        {
            Name = name;
            IncludeInTotalTime = includeInTotalTime;
            Partials = new System.Collections.Generic.LinkedList<CTQTimeData>();
            TotalTime = 0;
            AverageTime = 0;
        }
    }

    public class CTQStage
    {
        public string StageName { get; set; }

        public string CallerName { get; set; }

        public double StartTime { get; set; }

        public CTQStage(string stageName, string callerName, double startTime)
        {
            StageName = stageName;
            CallerName = callerName;
            StartTime = startTime;
        }

        /// <summary>
        /// Stage without a caller, stored with an empty caller name.
        /// </summary>
        public CTQStage(string stageName, double startTime)
            : this(stageName, string.Empty, startTime)
        {
        }
    }
}
