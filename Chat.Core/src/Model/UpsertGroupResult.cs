/*
 * Holds a group id with two flags, HaveGap and MoreBackwards. ToString formats them through
 * StringHelper.FormatEx, for example "grp 5: gap:True moreback:False".
 */
using Chat.Core.Helpers;

namespace Chat.Core.Model
{
    public class UpsertGroupResult
    {
        public int GroupId { get; set; }

        public bool HaveGap { get; set; }

        public bool MoreBackwards { get; set; }

        public UpsertGroupResult(int group_id, bool haveGap, bool moreBackwards)
        {
            this.GroupId = group_id;
            this.HaveGap = haveGap;
            this.MoreBackwards = moreBackwards;
        }

        public override string ToString()
        {
            return StringHelper.FormatEx("grp {0}: gap:{1} moreback:{2}", this.GroupId, this.HaveGap, this.MoreBackwards);
        }
    }
}
