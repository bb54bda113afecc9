namespace Chat.Core.Helpers.Telemetry
{
    /// <summary>
    /// Partial timing and the id of a context that may be null, built on CTQ.Pause and CTQ.Resume.
    /// </summary>
    public static class CTQContextExtensions
    {
        /// <summary>
        /// isStart opens a partial for the reason; false closes the oldest open one.
        /// </summary>
        public static void AddCTQPartial(this CTQContext ctqContext, CTQ.Partials partial, bool isStart)
        {
            if (isStart)
            {
                CTQ.Pause(ctqContext, partial);
            }
            else
            {
                CTQ.Resume(ctqContext, partial);
            }
        }

        public static void EndCTQPartial(this CTQContext ctqContext, CTQ.Partials partial)
        {
            CTQ.Resume(ctqContext, partial);
        }

        /// <summary>
        /// 0, which names no context, when there is none.
        /// </summary>
        public static int GetContextId(this CTQContext ctqContext)
        {
            return ctqContext == null ? 0 : ctqContext.Id;
        }
    }
}
