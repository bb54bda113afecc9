namespace Chat.Core.Helpers.Telemetry
{
    /// <summary>
    /// Times one named operation, with stages and paused sub-intervals (partials). A partial not
    /// counted in total time is subtracted from Duration.
    /// </summary>
    public class CTQContext
    {
        public string Name { get; set; }
        private static int contextId;
        public int Id { get; private set; }
        public TimeData TimeInfo { get; set; }
        private System.Collections.Generic.List<CTQStage> _stages;
        private System.Collections.Generic.Dictionary<string, CTQPartialData> _partialsData;
        private double TotalTimeToSubtract { get; set; }

        public bool TrackDuration { get; set; }

        public bool Failed { get; set; }
        public bool AllowMultipleEnds { get; set; }

        /// <summary>
        /// With AllowMultipleEnds set, the context never reports Ended, so stages and partials can
        /// still be added after an end time is set.
        /// </summary>
        public bool Ended { get { return TimeInfo.EndTime > 0 && !AllowMultipleEnds; } }

        public bool HasPartials { get; set; }

        /// <summary>
        /// For example, a 5.0 span with a 1.5 excluded partial gives Duration 3.5.
        /// </summary>
        public double Duration { get { return TimeInfo.Duration - TotalTimeToSubtract; } }

        public bool PartialInProgress { get; set; }

        public CTQContext(string ctqName, double startTime, bool allowMultipleEnds = false)
        {
            Id = ++contextId; // thread safety is not a requirement for tracing
            Name = ctqName;
            TimeInfo = new TimeData(startTime);
            Failed = false;
            _stages = new System.Collections.Generic.List<CTQStage>();
            _partialsData = new System.Collections.Generic.Dictionary<string, CTQPartialData>();
            AllowMultipleEnds = allowMultipleEnds;
        }

        public void AddStage(string stageName, string callerName, double startTime)
        {
            if (Ended) return;
            _stages.Add(new CTQStage(stageName, callerName, startTime));
        }

        public void AddPartial(string reason, bool includeInTotalTime, double currentTime)
        {
            Cirrious.CrossCore.Mvx.TaggedTrace("[CTQ]", "AddPartial CTQContext: {0}, reason: {1}, PartialInProgress: {2}, Ended: {3}",
                this.Name, reason, PartialInProgress, Ended);

            // Only one partial can run at a time across all reasons; calls made meanwhile are
            // ignored.
            if (PartialInProgress || Ended) return;// limit current support to one level on nest only

            PartialInProgress = true;
            HasPartials = true;

            CTQPartialData partialData;

            if (!_partialsData.ContainsKey(reason))
            {
                partialData = new CTQPartialData(reason, includeInTotalTime);
                _partialsData[reason] = partialData;
            }
            else
            {
                partialData = _partialsData[reason];
            }

            // A reason already in progress does not open a second interval.
            if (!partialData.InProgress)
            {
                partialData.Partials.AddLast(new TimeData(currentTime));
                partialData.InProgress = true;
            }
        }

        public void EndPartial(string reason, double currentTime)
        {
            Cirrious.CrossCore.Mvx.TaggedTrace("[CTQ]", "EndPartial CTQContext: {0}, reason: {1}, Ended: {2}",
                this.Name, reason, Ended);

            // Ignores unknown reasons and reasons whose last interval is already closed. This also
            // makes a repeated EndPartial a no-op.
            if (!_partialsData.ContainsKey(reason) || _partialsData[reason].Partials.Last.Value.EndTime > 0) return;

            if (Ended) // remove only active partials (Form FinalizeLastPartials method)
            {
                // The open interval is discarded without an end time, so it never adds to
                // TotalTime or the average.
                _partialsData[reason].Partials.RemoveLast(); // not assigning the EndTime will remove it from the stats calculation
                if (_partialsData[reason].Partials.Count == 0)
                    _partialsData.Remove(reason);

                Cirrious.CrossCore.Mvx.TaggedTrace("[CTQ]", "EndPartial - Ended Partial removed");                
                return;
            }
            _partialsData[reason].Partials.Last.Value.EndTime = currentTime;
            _partialsData[reason].TotalTime += _partialsData[reason].Partials.Last.Value.Duration;

            Cirrious.CrossCore.Mvx.TaggedTrace("[CTQ]", "EndPartial CTQContext: {0}, reason: {1}, TotalTime: {2}",
                this.Name, reason, _partialsData[reason].TotalTime);

            if (!_partialsData[reason].IncludeInTotalTime)
            {
                TotalTimeToSubtract += _partialsData[reason].Partials.Last.Value.Duration;
            }

            // The average is over all intervals of the reason, e.g. 3.0 total over 2 gives 1.5.
            _partialsData[reason].AverageTime = _partialsData[reason].TotalTime / _partialsData[reason].Partials.Count;
            _partialsData[reason].InProgress = false;
            PartialInProgress = false;
        }

        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendLine(StringHelper.FormatEx("{0} => ST:{1,6:0.000}, ET:{2,6:0.000}, D:{3,6:0.000}", Name, TimeInfo.StartTime, TimeInfo.EndTime, Duration));
            foreach (var v in _partialsData)
            {
                var pd = v.Value;
                if (pd.TotalTime <= 0) continue;

                sb.AppendLine(StringHelper.FormatEx("  {0}: TT:{1,6:0.000} | AT:{2,6:0.000}", pd.Name, pd.TotalTime, pd.AverageTime));
            }

            foreach (var stage in _stages)
            {
                if (string.IsNullOrEmpty(stage.StageName))
                    sb.AppendLine(StringHelper.FormatEx("    {0} -> ST:{1,6:0.000}", stage.CallerName, stage.StartTime));
                else
                    sb.AppendLine(StringHelper.FormatEx("    {0} - {1} -> ST:{2,6:0.000}", stage.StageName, stage.CallerName, stage.StartTime));
            }

            return sb.ToString();
        }
    }

    public class TimeData
    {
        public double StartTime { get; set; }
        public double EndTime { get; set; }

        public TimeData(double startTime, double endTime = 0)
        {
            StartTime = startTime;
            EndTime = endTime;
        }

        /// <summary>
        /// An open interval (EndTime 0) reports 0 instead of a negative span. End time 0 itself is
        /// treated as not ended.
        /// </summary>
        public double Duration { get { return EndTime > 0 ? EndTime - StartTime : EndTime; } }
    }

    class CTQPartialData
    {
        public string Name { get; set; }

        public System.Collections.Generic.LinkedList<TimeData> Partials { get; set; }

        public double TotalTime { get; set; }

        public double AverageTime { get; set; }

        public bool IncludeInTotalTime { get; set; }

        public bool InProgress { get; set; }

        public bool AllowOverlapping { get; set; }

        public CTQPartialData(string name, bool includeInTotalTime)
        {
            Name = name;
            IncludeInTotalTime = includeInTotalTime;
            Partials = new System.Collections.Generic.LinkedList<TimeData>();
            TotalTime = 0;
            AverageTime = 0;
        }
    }

    class CTQStage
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
    }
}
