using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Cirrious.CrossCore;

namespace Chat.Core.Helpers.Telemetry
{
    /// <summary>
    /// CTQ Context is the data container for our known metrics, but it also contains data that we collect internally.
    ///   An example of internal data is an unrecoverable CTQ exception where a timeout error throws the data back into the pool
    /// </summary>
    public partial class CTQContext
    {
        /// <summary>
        /// Shared by all contexts. Interlocked keeps Ids unique across threads, and the first Id is
        /// 1, so 0 never names a context.
        /// </summary>
        private static int _idSeed;

        public CTQContext(string name, double startTime, bool allowMultipleEnds)
        {
            Id = System.Threading.Interlocked.Increment(ref _idSeed);

            // CTQ parses this name back into a Scenarios value, and Repurpose prefixes it with
            // "NewScenario|".
            Name = name;
            AllowMultipleEnds = allowMultipleEnds;

            TimeInfo = new CTQTimeData() { StartTime = startTime };
        }

        public int Id { get; private set; }

        /// <summary>
        /// Defines the name of the scenatio, like: AppActivation, via de Enum CTQScenario.CTQScenarios
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Defines if this scenario may (annoyingly) log stages after ending it.  Currently (07/03/2015) this is NOT restricted but best not to use this way if possible.
        /// </summary>
        public bool AllowMultipleEnds { get; set; }

        /// <summary>
        /// A plain list with no locking of its own. Stages are appended in call order, so index 0
        /// is the earliest.
        /// </summary>
        public List<CTQStage> Stages { get; } = new List<CTQStage>();

        public Dictionary<string, Queue<CTQTimeData>> Partials { get; set; } = new Dictionary<string, Queue<CTQTimeData>>();

        public CTQTimeData TimeInfo { get; set; }

        /// <summary>
        /// TrackDuration is used in the case when we log the duration of an operation in telemetry
        /// </summary>
        public bool TrackDuration { get; set; }

        /// <summary>
        /// An EndTime of zero or less reads as not ended. ElapsedTime is above zero once tracing
        /// has started.
        /// </summary>
        public bool Ended => TimeInfo.EndTime > 0;

        public double Duration => TimeInfo.Duration;

        public override string ToString()
        {
            // Name is padded to 20, Id right-aligned in 8 and the status padded to 30. Duration
            // shows to milliseconds, e.g. "1.234s".
            return string.Format("{0,-20}{1,8}, {2,-30} {3:0.000}s", Name, Id, Ended ? " ENDED" : " STARTED", Duration);
        }

        /// <summary>
        /// Partials for one reason form a first-in first-out queue. discardPrevious replaces
        /// everything queued for that reason with the new partial.
        /// </summary>
        public void AddPartial(string partialReason, bool discardPrevious, double partialTime)
        {
            var newPartial = new CTQTimeData(partialTime);
            if (Partials.ContainsKey(partialReason))
            {
                if (!discardPrevious)
                {
                    Partials[partialReason].Enqueue(newPartial);
                }
                else
                {
                    Queue<CTQTimeData> newQueue = new Queue<CTQTimeData>();
                    newQueue.Enqueue(newPartial);
                    Partials[partialReason] = newQueue;
                }
            }
            else
            {
                Queue<CTQTimeData> newQueue = new Queue<CTQTimeData>();
                newQueue.Enqueue(newPartial);
                Partials.Add(partialReason, newQueue);
            }
        }

        /// <summary>
        /// Unknown reasons and empty queues are ignored. Otherwise the oldest partial is taken off
        /// the queue and given the end time.
        /// </summary>
        public void EndPartial(string partialReason, double endTime)
        {
            if (Partials.ContainsKey(partialReason))
            {
                Queue<CTQTimeData> queue = Partials[partialReason];

                if (queue.Count > 0)
                {
                    CTQTimeData partial;
                    if (Partials[partialReason].TryDequeue(out partial))
                    {
                        partial.EndTime = endTime;
                    }
                }
            }
        }
    }
}
