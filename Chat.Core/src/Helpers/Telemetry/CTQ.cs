using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Cirrious.CrossCore.Platform;

namespace Chat.Core.Helpers.Telemetry
{
    /// <summary>
    /// Static registry of timed scenarios. Each context sits in a newest-first queue of all entries
    /// and in a per-scenario list ordered oldest to newest. Both collections are touched only under
    /// _lock.
    /// </summary>
    public static class CTQ
    {
        /// <summary>
        /// Scenarios are bit values so one argument can name several of them. The multi-scenario
        /// overloads test every defined value with HasFlag. Example: NavigateToChat | SendMessage
        /// is 0x0210.
        /// </summary>
        [Flags] // Normal enums can also be composited, but flags simply give a cleaner access to it.
        public enum Scenarios
        {
            /// <summary>
            /// None carries bit 0x0001 rather than zero. So PauseAll and ResumeAll, with the
            /// default exclusion list, skip only the None scenario.
            /// </summary>
            None =                      0x0001, // Just used to initializated a var, not a real scenario

            AddressBookSync =           0x0002,
            AppActivation =             0x0004,
            Boot =                      0x0008,
            NavigateToChat =            0x0010,
            NavigateToContactsPicker =  0x0020,
            NavigateToNewMessage =      0x0040,
            Push =                      0x0080,
            ReceiveMessage =            0x0100,
            SendMessage =               0x0200,
            Call =                      0x0400,
        }

        /// <summary>
        /// The ToString of a Partials value is its key in a context's Partials dictionary, so
        /// renaming a member changes that key.
        /// </summary>
        public enum Partials
        {
            AppInBackground = 0,
            Authentication,
            PasscodeRequest,

            RequestCallSession,
            CreateCallSession,
            ConnectToCallSession,
        }

        /// <summary>
        /// xcc time thresholds in seconds.  If an operation is less than indicated duration, we don't need to log duration.
        /// </summary>
        private static readonly Dictionary<Scenarios, double> CTQThreshold = new Dictionary<Scenarios, double>
        {
            { Scenarios.AddressBookSync, 60 },
            { Scenarios.AppActivation, 2.5 },         // Experimental, original xcc value.
            { Scenarios.Boot, 3 },
            { Scenarios.NavigateToChat, 2 },
            { Scenarios.Push, 3 },
            { Scenarios.SendMessage, 1 },
        };

        /// <summary>
        /// Eviction runs in AddEntry only once Count exceeds this value, so the queue settles at
        /// MaxNumberOfEntries + 1 entries.
        /// </summary>
        private static readonly int MaxNumberOfEntries = 100;
        /// <summary>
        /// New entries go to the front, so First is the newest and Last the oldest.
        /// </summary>
        private static LinkedList<CTQContext> _ctqQueuedEntries = new LinkedList<CTQContext>();

        /// <summary>
        /// Per-scenario lists append at the end, so Last is the most recent context of that
        /// scenario.
        /// </summary>
        private static Dictionary<Scenarios, LinkedList<CTQContext>> _globalCTQs = new Dictionary<Scenarios, LinkedList<CTQContext>>();

        private static object _lock = new object(); // Please DO NOT USE any of the global _ctqQueuedEntries or _globalCTQs outside this critical section !!!

        /// <summary>
        /// Seconds since MvxTrace started tracing. Start, end, stage and partial times all use this
        /// one clock, so a start at 12.5 and an end at 14.0 compare directly.
        /// </summary>
        public static double ElapsedTime => (DateTime.UtcNow - MvxTrace.WhenTraceStartedUtc).TotalSeconds;

        /// <summary>
        /// The context is named after the scenario. That name must still parse as a Scenarios
        /// value, because AddEntry and CheckUnderThresholdLimit parse it back.
        /// </summary>
        public static CTQContext Start(Scenarios ctqScenario, bool trackDuration = false)
        {
            var newCTQ = new CTQContext(ctqScenario.ToString(), ElapsedTime, false) { TrackDuration = trackDuration };

            AddEntry(newCTQ);

            return newCTQ;
        }

        /// <summary>
        /// Name must parse as a single Scenarios value, otherwise Enum.Parse throws. True when the
        /// scenario has no threshold, when Duration is under twice its threshold, or while the
        /// unrecoverable flag is set. Example: SendMessage (threshold 1) passes below 2 s.
        /// </summary>
        public static bool CheckUnderThresholdLimit(CTQContext ctqContext)
        {
            Scenarios scenario = (Scenarios)Enum.Parse(typeof(Scenarios), ctqContext.Name);

            if (!CTQThreshold.ContainsKey(scenario)) // Not found => Below allowed threshold
            {
                return true;
            }

            // Timeout ctqScenario => = 2x threshold (xcc), maybe because of unrecoverable error, hard to plug into code
            if (ctqContext.Duration < CTQThreshold[scenario] * 2 || Settings.UnrecoverableOperationInProgress)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// End operation should be called once you're done with the CTQ, even when you don't track the duration of an operation.  This is because an operation may be taking too long and you wish to mark it in telemetry
        /// </summary>
        /// <param name="ctqContext"></param>
        /// <param name="callerName"></param>
        public static void End(CTQContext ctqContext, [CallerMemberName] string callerName = "")
        {
            // Null is tolerated so callers can pass a FindLatestContext result straight in.
            if (ctqContext == null)
            {
                return;
            }

            // Here every call adds a stage and overwrites the end time with the latest one.
            if (ctqContext.AllowMultipleEnds)
            {
                ctqContext.AddCTQStage("Scenario Ended", callerName);

                ctqContext.TimeInfo.EndTime = ElapsedTime;
            }
            else if (!ctqContext.Ended) // No multiple ##NO Ends##
            {
                // Only the first End records the stage and end time, since Ended turns true once
                // EndTime is above zero.
                ctqContext.AddCTQStage("Scenario Ended", callerName);

                lock (_lock)
                {
                    ctqContext.TimeInfo.EndTime = ElapsedTime;
                }
            }

            // Within the threshold TrackDuration is cleared, so the operation is not logged as
            // slow. Beyond it the flag keeps its value.
            if (CheckUnderThresholdLimit(ctqContext) && ctqContext.TrackDuration)
            {
                ctqContext.TrackDuration = false;
            }
        }

        /// <summary>
        /// Ends the latest context of each flagged scenario. A scenario with nothing registered
        /// yields null, which End ignores.
        /// </summary>
        public static void End(CTQ.Scenarios multipleScenarios)
        {
            foreach (Scenarios scenario in Enum.GetValues(typeof(Scenarios)))
            {
                if (multipleScenarios.HasFlag(scenario))
                {
                    End(FindLatestContext(scenario));  // Read: Do not pass a CTQContext if your intention is to end different scenarios at once
                }
            }
        }

        /// <summary>
        /// Matching is by substring, so a repurposed name like "Boot|Push" matches both scenarios.
        /// A second match does nothing unless AllowMultipleEnds is set.
        /// </summary>
        public static void EndIf(CTQContext ctqContext, Scenarios targetScenarios)
        {
            if (ctqContext == null)
            {
                return;
            }

            foreach (Scenarios scenario in Enum.GetValues(typeof(Scenarios)))
            {
                if (targetScenarios.HasFlag(scenario))
                {
                    if (ctqContext.Name.Contains(scenario.ToString()))
                    {
                        End(ctqContext);            // Read: Do NOT pass the wrong target ctqContext on it's separate scenario
                    }
                }
            }
        }

        /// <summary>
        /// Each Pause queues a new partial for the reason, so pauses stack and Resume closes them
        /// oldest first.
        /// </summary>
        public static void Pause(CTQContext ctqContext, Partials reason)
        {
            if (ctqContext == null)
            {
                return;
            }

            lock (_lock)
            {
                ctqContext.AddPartial(reason.ToString(), false, ElapsedTime);
            }
        }

        public static void Pause(Scenarios multipleScenarios, Partials reason)
        {
            foreach (Scenarios scenario in Enum.GetValues(typeof(Scenarios)))
            {
                if (multipleScenarios.HasFlag(scenario))
                {
                    Pause(FindLatestContext(scenario), reason);
                }
            }
        }

        /// <summary>
        /// Pauses the latest context of every scenario not in the exclusion list.
        /// </summary>
        public static void PauseAll(Partials reason, Scenarios exclusionList = Scenarios.None)
        {
            foreach (Scenarios scenario in Enum.GetValues(typeof(Scenarios)))
            {
                if (!exclusionList.HasFlag(scenario))
                {
                    Pause(FindLatestContext(scenario), reason);
                }
            }
        }

        /// <summary>
        /// Unlike EndIf this needs an exact name match, so a repurposed context matches no scenario
        /// here.
        /// </summary>
        public static void PauseIf(CTQContext ctqContext, Scenarios conditionalScenarios, Partials reason)
        {
            if (ctqContext == null)
            {
                return;
            }

            foreach (Scenarios scenario in Enum.GetValues(typeof(Scenarios)))
            {
                if (!conditionalScenarios.HasFlag(scenario))
                {
                    continue;
                }

                if (ctqContext.Name == scenario.ToString())
                {
                    Pause(ctqContext, reason);
                }
            }
        }

        /// <summary>
        /// Closes the oldest open partial for the reason. With no matching Pause it changes
        /// nothing.
        /// </summary>
        public static void Resume(CTQContext ctqContext, Partials reason)
        {
            if (ctqContext == null)
            {
                return;
            }

            lock (_lock)
            {
                ctqContext.EndPartial(reason.ToString(), ElapsedTime);
            }
        }

        public static void Resume(Scenarios multipleScenarios, Partials reason)
        {
            foreach (Scenarios scenario in Enum.GetValues(typeof(Scenarios)))
            {
                if (multipleScenarios.HasFlag(scenario))
                {
                    Resume(FindLatestContext(scenario), reason);
                }
            }
        }

        public static void ResumeAll(Partials reason, Scenarios exclusionList = Scenarios.None)
        {
            foreach (Scenarios scenario in Enum.GetValues(typeof(Scenarios)))
            {
                if (!exclusionList.HasFlag(scenario))
                {
                    Resume(FindLatestContext(scenario), reason);
                }
            }
        }
        
        /// <summary>
        /// Used to realocate latest context on something else
        /// </summary>
        /// <param name="ctq"></param>
        /// <param name="ctqNewScenario"></param>
        public static void Repurpose(CTQContext ctq, Scenarios ctqNewScenario)
        {
            if (ctq == null)
            {
                return;
            }

            lock (_lock)
            {
                // The context stays in its old scenario list and in the queue, and is also added
                // to the new scenario's list. FindLatestContext(ctqNewScenario) then returns it.
                if (_globalCTQs.ContainsKey(ctqNewScenario))
                {
                    _globalCTQs[ctqNewScenario].AddLast(ctq);
                }
                else
                {
                    LinkedList<CTQContext> list = new LinkedList<CTQContext>();
                    list.AddLast(ctq);
                    _globalCTQs[ctqNewScenario] = list;
                }

                // Update name
                ctq.Name = StringHelper.FormatEx("{0}|{1}", ctqNewScenario.ToString(), ctq.Name);   // Read: This change won't affect previous references that tried to find this context by name
            }
        }

        private static void AddEntry(CTQContext ctq)
        {
            // Parsed before the lock is taken, so a name that is not a plain Scenarios name throws
            // before any collection changes.
            Scenarios scenario = (Scenarios)Enum.Parse(typeof(Scenarios), ctq.Name);

            lock (_lock)
            {
                // Maintain maximum list size:  Remove the Xth item
                if (_ctqQueuedEntries.Count != 0 && _ctqQueuedEntries.Count > MaxNumberOfEntries)
                {
                    // The queue's Last is its oldest entry, because new entries go to the front.
                    LinkedListNode<CTQContext> removeTarget = _ctqQueuedEntries.Last;
                    Scenarios removeTargetScenario = (Scenarios)Enum.Parse(typeof(Scenarios), removeTarget.Value.Name);
                    _ctqQueuedEntries.RemoveLast();
                    _globalCTQs[removeTargetScenario].RemoveFirst();

                    // Only if it is empty, cleanit from global director
                    if (_globalCTQs[removeTargetScenario].Count == 0)
                    {
                        _globalCTQs.Remove(removeTargetScenario);
                    }
                }

                // Front insertion gives GetCTQDisplay its newest-first order.
                _ctqQueuedEntries.AddFirst(ctq);

                if (_globalCTQs.ContainsKey(scenario))
                {
                    _globalCTQs[scenario].AddLast(ctq);
                }
                else
                {
                    LinkedList<CTQContext> list = new LinkedList<CTQContext>();

                    list.AddLast(ctq);
                    _globalCTQs[scenario] = list;
                }
            }
        }

        /// <summary>
        /// Ids start at 1, so 0 returns null at once. Otherwise this is a linear scan of at most
        /// the capped queue.
        /// </summary>
        public static CTQContext GetContext(int ctqContextId)
        {
            if (ctqContextId == 0 || _ctqQueuedEntries.Count == 0)
            {
                return null;
            }

            CTQContext ctq = null;

            lock (_lock)
            {
                foreach (CTQContext entry in _ctqQueuedEntries)
                {
                    if (entry.Id == ctqContextId)
                    {
                        ctq = entry;
                        break;
                    }
                }
            }

            return ctq;
        }

        /// <summary>
        /// Used to find the most recent CTQ Context for a given scenario
        /// </summary>
        /// <param name="ctqScenario">the scenario that's stored in the Uri</param>
        /// <returns></returns>
        public static CTQContext FindLatestContext(Scenarios ctqScenario)
        {
            // Returns null when nothing is registered at all, or when the scenario has no list.
            if (_ctqQueuedEntries.Count == 0)
            {
                return null;
            }

            CTQContext ctq = null;

            lock (_lock)
            {
                if (_globalCTQs.ContainsKey(ctqScenario))
                {
                    ctq = _globalCTQs[ctqScenario].Last.Value;
                }
            }

            return ctq;
        }

        /// <summary>
        /// One line per entry, newest first, with no newline after the oldest.
        /// </summary>
        public static string GetCTQDisplay()
        {
            StringBuilder allCtq = new StringBuilder();

            lock (_lock)
            {
                foreach (CTQContext entry in _ctqQueuedEntries)
                {
                    allCtq.Append(entry);

                    if (entry != _ctqQueuedEntries.Last.Value)
                    {
                        allCtq.AppendLine();
                    }
                }
            }

            return allCtq.ToString();
        }
    }
}
