/*
 * Turns cumulative receive counters, sampled over time, into a rate: each UpdateBitrate call
 * compares bytes with the previous sample and divides by the elapsed seconds. The first sample
 * only sets the start and previous values, so the rate stays 0 until a second sample arrives.
 * Timestamps arrive in milliseconds and are rounded to whole seconds, so samples that land in the
 * same second are skipped. Measured changes notify StatusText and PacketsLost through
 * RaiseChanges.
 */
using System;
using Chat.Core.ViewModels;
using Chat.Core.Helpers;

namespace Chat.Core.Model
{
    public class SytaliaNetStat : BaseNotifyPropertyChanged
    {
        public DateTime StartTimestamp { get; private set; }

        public DateTime PrevTimestamp { get; private set; }

        public double Bitrate { get; private set; }

        public string StatusText
        {
            get
            {
                // Combines the formatted rate with the cumulative lost count, for example "50
                // kb/s, lost 3".
                return string.Format("{0}, lost {1}", GetBitrateString(this.Bitrate), this.PacketsLost);
            }
        }

        public DateTime Timestamp { get; private set; }

        public ulong PrevBytesReceived { get; private set; }

        public ulong BytesReceived { get; private set; }

        public ulong PacketsReceived { get; private set; }

        public ulong PacketsLost { get; private set; }

        public ulong PacketsDeltaLost { get; private set; }

        public SytaliaNetStat()
        {
        }

        private double GetSecondsDelta(DateTime a, DateTime b)
        {
            return TimeSpan.FromTicks(b.Ticks - a.Ticks).TotalSeconds;
        }

        /// <summary>
        /// Divides by 1000 and rounds, then converts from Unix time to local time. Math.Round
        /// rounds to even, so 1500 ms and 2400 ms both become second 2.
        /// </summary>
        private DateTime TimestampToDateTime(double timestamp)
        {
            return Math.Round(timestamp / 1000).FromUnixTime().ToLocalTime();
        }

        /// <summary>
        /// Scales in steps of 1024: a positive rate below 1024 units of 1024 shows as kb/s, and a
        /// higher one as Mb/s, each rounded to two places. A zero or negative rate keeps the raw
        /// "b/s" text. Examples: 51200 gives "50 kb/s" and 2097152 gives "2 Mb/s".
        /// </summary>
        private string GetBitrateString(double bitrate)
        {
            string result = string.Format("{0} b/s", bitrate);

            var number = bitrate / 1024;
            if (number > 0)
            {
                if (number < 1024)
                {
                    result = string.Format("{0} kb/s", Math.Round(number, 2));
                }
                else
                {
                    number /= 1024;
                    result = string.Format("{0} Mb/s", Math.Round(number, 2));
                }
            }

            return result;
        }

        /// <summary>
        /// Overload for signed counters; the values are cast to ulong before the main overload
        /// runs.
        /// </summary>
        public string UpdateBitrate(int packetsLost, int packetsReceived, int bytesReceived, double timestamp)
        {
            return UpdateBitrate((ulong)packetsLost, (ulong)packetsReceived, (ulong)bytesReceived, timestamp);
        }

        public string UpdateBitrate(ulong packetsLost, ulong packetsReceived, ulong bytesReceived, double timestamp)
        {
            this.PacketsReceived = packetsReceived;
            this.BytesReceived = bytesReceived;
            this.Timestamp = TimestampToDateTime(timestamp);
            // default(DateTime) marks a value not yet set, so the first sample fixes the session
            // start.
            if (this.StartTimestamp == default(DateTime))
            {
                this.StartTimestamp = this.Timestamp;
            }

            if (this.PrevTimestamp != default(DateTime))
            {
                var seconds = GetSecondsDelta(this.PrevTimestamp, this.Timestamp);
                // Within one rounded second the rate would divide by zero. The call therefore
                // returns an empty string and keeps the previous timestamp, bytes and lost count,
                // so the next sample is measured against the older baseline. The current counters
                // and Timestamp have already been overwritten by this point.
                if (seconds == 0)
                {
                    return string.Empty;
                }

                // This must run before PacketsLost is replaced below, because it subtracts the
                // previous cumulative count. Example: previous 10 and now 14 give 4.
                this.PacketsDeltaLost = packetsLost - this.PacketsLost;
                // Bytes per second between samples: 112400 minus 10000 bytes over 2 seconds gives
                // 51200.
                this.Bitrate = (this.BytesReceived - this.PrevBytesReceived)/seconds;
                this.RaiseChanges("StatusText;PacketsLost");
            }

            // Sets the baseline for the next call. It is reached on the first sample and on every
            // measured one.
            this.PrevTimestamp = this.Timestamp;
            this.PrevBytesReceived = this.BytesReceived;
            this.PacketsLost = packetsLost;

            return GetBitrateString(this.Bitrate);
        }

        /// <summary>
        /// Shows the seconds since the start, the formatted rate, the packets lost in the last
        /// interval, the cumulative lost count and the packets received.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}s: {1}, packets lost:{5} p/s | {4} from {3}", (GetSecondsDelta(this.StartTimestamp, this.Timestamp)), GetBitrateString(this.Bitrate), this.BytesReceived, this.PacketsReceived, this.PacketsLost, this.PacketsDeltaLost);
        }

        /// <summary>
        /// Reports the duration since the first sample together with the cumulative lost and
        /// received packet counts.
        /// </summary>
        public string GetSessionStatistics()
        {
            var duration = GetSecondsDelta(this.StartTimestamp, this.Timestamp);
            return string.Format("{0}s: lost:{2} from {1} packets", duration, this.PacketsReceived, this.PacketsLost);
        }
    }
}
