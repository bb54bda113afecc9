/*
 * Accumulates live transfer statistics for data binding. Callers assign each wait, upload or
 * download duration to the matching Total*Time property, which adds it to the running sum, bumps
 * the matching count and updates the min and max through their public setters, then announces the
 * changed average. Task and worker counters take absolute values and track their own peaks. One
 * shared lock guards the sample accumulation and the task-peak check; the other setters and all
 * getters run unlocked. ToString reads the figures without locking and builds a five-line text
 * summary.
 */
using System.ComponentModel;
using System.Text;
using Chat.Core.Helpers;
using Cirrious.MvvmCross.ViewModels;

namespace Chat.Core.Model
{
    /// <summary>
    /// Live transfer statistics. Assigning a Total*Time adds one sample to the running total rather
    /// than replacing it.
    /// </summary>
    public class RexServiceStatistics : MvxNotifyPropertyChanged
    {
        /// <summary>
        /// Peak of CurrentTaskCount. It is written only inside the lock in that setter and only
        /// ever rises, since MaxTasks has no setter.
        /// </summary>
        private volatile int _maxTasks;
        private volatile int _awakeWorkers;
        private volatile int _maxAwakeWorkers;
        private volatile int _failedCount;
        private double _totalWaitTime;
        private double _minWaitTime;
        /// <summary>
        /// The max fields start at 0 rather than at a sentinel. A first sample of 2.0 becomes the
        /// max because 2.0 &gt; 0, but a negative sample never does.
        /// </summary>
        private double _maxWaitTime;
        private double _totalDownloadTime;
        private double _minDownloadTime;
        private double _maxDownloadTime;
        private double _totalUploadTime;
        private double _minUploadTime;
        private double _maxUploadTime;
        /// <summary>
        /// Not volatile and written outside the lock, unlike the peak it feeds.
        /// </summary>
        private int _currentTaskCount;
        private int _downloadCount;
        private int _uploadCount;
        private int _skippedCount;

        /// <summary>
        /// Shared by the CurrentTaskCount setter and the three Total*Time setters, so a sample's
        /// sum, count, min and max change together.
        /// </summary>
        private readonly object _lock = new object();

        public RexServiceStatistics()
        {
            // int.MaxValue sentinels let the first sample always become the minimum; until then
            // Min shows this large value.
            _minWaitTime = int.MaxValue;
            _minDownloadTime = int.MaxValue;
            _minUploadTime = int.MaxValue;
        }

        /// <summary>
        /// This constructor bypasses the accumulating setters: the stored total wait time is
        /// assigned directly and WaitCount is taken from waitCount.
        /// </summary>
        public RexServiceStatistics(double minWaitTime, double maxWaitTime, double totalTime, double totalWaitTime, double totalFailTime, int waitCount,
                                    int successCount, int failedCount)
        {
            // These setters raise PropertyChanged during construction. Upload and download
            // minimums are not set here, so they start at 0 rather than the int.MaxValue sentinel,
            // and only a negative sample can lower them.
            MinWaitTime = minWaitTime;
            MaxWaitTime = maxWaitTime;
            TotalTime = totalTime;
            _totalWaitTime = totalWaitTime;
            TotalFailTime = totalFailTime;

            WaitCount = waitCount;
            SuccessCount = successCount;
            FailedCount = failedCount;
        }

        public int CurrentTaskCount
        {
            get { return _currentTaskCount; }
            set
            {
                // The max is raised outside the lock so handlers don't run while the lock is held.
                bool raiseMaxTasks = false;
                lock (_lock)
                {
                    if (value > _maxTasks)
                    {
                        _maxTasks = value;
                        raiseMaxTasks = true;
                    }
                }

                // CurrentTaskCount is announced before MaxTasks, so listeners see the new count
                // first.
                _currentTaskCount = value;
                RaisePropertyChanged("CurrentTaskCount");

                if (raiseMaxTasks) RaisePropertyChanged(new PropertyChangedEventArgs("MaxTasks"));
            }
        }

        public int MaxTasks
        {
            get { return _maxTasks; } 
        }

        public int AwakeWorkers
        {
            get { return _awakeWorkers; }
            set
            {
                _awakeWorkers = value;
                // Check and update are not locked, so racing setters can lose a peak.
                if (_awakeWorkers > _maxAwakeWorkers)
                {
                    _maxAwakeWorkers = _awakeWorkers;
                }
                RaisePropertyChanged("AwakeWorkers");
            }
        }

        public int MaxAwakeWorkers
        {
            get { return _maxAwakeWorkers; }
            set
            {
                // This public setter can also lower the peak; the next AwakeWorkers value above it
                // raises it again.
                _maxAwakeWorkers = value;
                RaisePropertyChanged("MaxAwakeWorkers");
            }
        }

        public double TotalWaitTime
        {
            get { return _totalWaitTime; }
            set
            {
                lock (_lock)
                {
                    // Adds the value as one sample: two assignments of 2.0 and 4.0 give total 6,
                    // count 2, average 3.
                    _totalWaitTime += value;
                    // Incremented under the same lock as the sum, so AverageWaitTime divides a
                    // total by the matching count.
                    WaitCount++;
                    if (value < _minWaitTime)
                    {
                        // A first sample of 2.0 passes 2.0 < int.MaxValue and becomes the min.
                        // These Min/Max setters run inside the lock, so their notifications are
                        // raised while it is held, unlike the average notification below.
                        MinWaitTime = value;
                    }
                    if (value > _maxWaitTime)
                    {
                        MaxWaitTime = value;
                    }
                }

                // No notification is raised for TotalWaitTime itself; bound views learn of the new
                // sample through the average, min and max.
                RaisePropertyChanged("AverageWaitTime");
            }
        }

        public double MinWaitTime
        {
            get { return _minWaitTime; }
            set
            {
                _minWaitTime = value;
                RaisePropertyChanged("MinWaitTime");
            }
        }

        public double MaxWaitTime
        {
            get { return _maxWaitTime; }
            set
            {
                _maxWaitTime = value;
                RaisePropertyChanged("MaxWaitTime");
            }
        }

        public int WaitCount { get; private set; }

        public double TotalUploadTime
        {
            get { return _totalUploadTime; }
            set
            {
                lock (_lock)
                {
                    _totalUploadTime += value;
                    // The UploadCount setter raises its own notification from inside the lock.
                    UploadCount++;
                    if (value < _minUploadTime)
                    {
                        MinUploadTime = value;
                    }
                    if (value > _maxUploadTime)
                    {
                        MaxUploadTime = value;
                    }
                }

                RaisePropertyChanged("AverageUploadTime");
            }
        }

        public double MinUploadTime
        {
            get { return _minUploadTime; }
            set
            {
                _minUploadTime = value;
                RaisePropertyChanged("MinUploadTime");
            }
        }

        public double MaxUploadTime
        {
            get { return _maxUploadTime; }
            set
            {
                _maxUploadTime = value;
                RaisePropertyChanged("MaxUploadTime");
            }
        }

        /// <summary>
        /// Accumulates like TotalUploadTime. For example, samples 1.5 then 0.5 give a total of 2.0,
        /// DownloadCount 2, min 0.5, max 1.5 and average 1.0.
        /// </summary>
        public double TotalDownloadTime
        {
            get { return _totalDownloadTime; }
            set
            {
                lock (_lock)
                {
                    _totalDownloadTime += value;
                    DownloadCount++;
                    if (value < _minDownloadTime)
                    {
                        MinDownloadTime = value;
                    }
                    if (value > _maxDownloadTime)
                    {
                        MaxDownloadTime = value;
                    }
                }

                RaisePropertyChanged("AverageDownloadTime");
            }
        }

        public double MinDownloadTime
        {
            get { return _minDownloadTime; }
            set
            {
                _minDownloadTime = value;
                RaisePropertyChanged("MinDownloadTime");
            }
        }

        public double MaxDownloadTime
        {
            get { return _maxDownloadTime; }
            set
            {
                _maxDownloadTime = value;
                RaisePropertyChanged("MaxDownloadTime");
            }
        }

        /// <summary>
        /// SkippedCount and FailedCount take absolute values; nothing in this class increments
        /// them.
        /// </summary>
        public int SkippedCount
        {
            get { return _skippedCount; }
            set
            {
                _skippedCount = value;
                RaisePropertyChanged("SkippedCount");
            }
        }

        public int DownloadCount
        {
            get { return _downloadCount; }
            set
            {
                _downloadCount = value;
                RaisePropertyChanged("DownloadCount");
            }
        }

        public int UploadCount
        {
            get { return _uploadCount; }
            set
            {
                _uploadCount = value;
                RaisePropertyChanged("UploadCount");
            }
        }

        public int FailedCount
        {
            get { return _failedCount; }
            set
            {
                _failedCount = value;
                RaisePropertyChanged("FailedCount");
            }
        }

        public double AverageWaitTime
        {
            // With no samples this is 0/0, giving NaN rather than throwing, since doubles are
            // used.
            get { return TotalWaitTime / WaitCount; }
        }

        public double AverageUploadTime
        {
            // Integer UploadCount is promoted to double. A total of 9.0 over 3 uploads gives 3.0,
            // and zero uploads gives NaN.
            get { return TotalUploadTime / UploadCount; }
        }

        public double AverageDownloadTime
        {
            get { return TotalDownloadTime / DownloadCount; }
        }

        /// <summary>
        /// These are set only by the second constructor. After the parameterless one they stay 0,
        /// so AverageSucessTime is 0/0, which is NaN.
        /// </summary>
        public double TotalTime { get; private set; }
        public double TotalFailTime { get; private set; }
        public int SuccessCount { get; private set; }


        public double AverageSucessTime { get { return TotalTime / SuccessCount; } }
        /// <summary>
        /// Guarded so that no failures give 0 instead of NaN.
        /// </summary>
        public double AverageFailTime { get { return (FailedCount != 0) ? TotalFailTime / FailedCount : 0; } }
        
        public override string ToString()
        {
            // The lines are built from separate unlocked reads, so a concurrent sample can make
            // one line disagree with another.
            StringBuilder sb = new StringBuilder();

            // Read as a .NET custom format, #,0.000 adds group separators and three decimals, so
            // 1234.5 shows as 1,234.500. Before any sample, Min shows the sentinel as
            // 2,147,483,647.000 and Avg shows NaN.
            sb.AppendLine(StringHelper.FormatEx("Wait: Min: {0:#,0.000}, Max: {1:#,0.000}, Avg: {2:#,0.000}", MinWaitTime, MaxWaitTime, AverageWaitTime));
            sb.AppendLine(StringHelper.FormatEx("Upload: Min: {0:#,0.000}, Max: {1:#,0.000}, Avg: {2:#,0.000}, Count: {3}", MinUploadTime, MaxUploadTime, AverageUploadTime, UploadCount));
            sb.AppendLine(StringHelper.FormatEx("Downld: Min: {0:#,0.000}, Max: {1:#,0.000}, Avg: {2:#,0.000}, Count: {3}", MinDownloadTime, MaxDownloadTime, AverageDownloadTime, DownloadCount));
            // Success is reported as downloads plus uploads, not SuccessCount.
            sb.AppendLine(StringHelper.FormatEx("Counts: Current: {0}, MaxPending: {1}, Success: {2}, Fail: {3}, Skipped: {4}", CurrentTaskCount, MaxTasks, DownloadCount + UploadCount, FailedCount, SkippedCount));
            sb.AppendLine(StringHelper.FormatEx("Workers: awake: {0}",
                                                 AwakeWorkers));

            // Each AppendLine adds a line terminator, so the text ends with a trailing line break.
            return sb.ToString();
        }
    }
}
