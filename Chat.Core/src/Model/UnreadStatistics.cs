/*
 * Read-only triple of a count with an average and a maximum, all fixed by the constructor.
 */
namespace Chat.Core.Model
{
    public class UnreadStatistics
    {
        public int Count { get; private set; }

        public double Avg { get; private set; }

        public double Max { get; private set; }

        public UnreadStatistics(int count, double avg, double max)
        {
            this.Count = count;
            this.Avg = avg;
            this.Max = max;
        }
    }
}
