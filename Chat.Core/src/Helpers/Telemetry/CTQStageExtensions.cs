using System.Runtime.CompilerServices;
using Cirrious.CrossCore;

namespace Chat.Core.Helpers.Telemetry
{
    public static class CTQStageExtensions
    {
        #region Public Methods

        /// <summary>
        /// Used by our AddCTQStage but any SDK client can use this to insert a stage on a Context
        /// </summary>
        /// <param name="ctqContext"></param>
        /// <param name="stageDescription"></param>
        /// <param name="callerName"></param>
        public static void AddCTQStage(this CTQContext ctqContext, string stageDescription, [CallerMemberName] string callerName = "")
        {
            // Stage text reads "Caller => description", e.g. "End => Scenario Ended", timed on the
            // CTQ.ElapsedTime clock. A null context is skipped.
            if (ctqContext == null)
            {
                return;
            }

            CTQStage newCTQStage = new CTQStage(string.Format("{0} => {1}", callerName, stageDescription), CTQ.ElapsedTime);
            ctqContext.Stages.Add(newCTQStage);
        }

        /// <summary>
        /// Find the last Stage
        /// </summary>
        /// <param name="fromFirstStage"></param>
        /// <returns></returns>
        public static CTQStage GetLastStage(this CTQContext ctqContext, bool fromFirstStage)
        {
            if (ctqContext.Stages == null || ctqContext.Stages.Count == 0)
            {
                return null;
            }

            // true returns the first stage and false the most recent one. An empty or missing list
            // returns null.
            return fromFirstStage ? ctqContext.Stages[0] : ctqContext.Stages[ctqContext.Stages.Count-1];
        }
        #endregion
    }
}
