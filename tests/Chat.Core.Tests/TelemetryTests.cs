/*
 * Checks the CTQ telemetry helpers. Covered: contexts in the static registry (registering, finding
 * by scenario or id, evicting the oldest), ending once or several times, pausing and resuming with
 * partials kept per reason, and the duration check that allows up to twice a scenario's threshold.
 * CTQ's state is static, so the constructor clears both registries by reflection before every
 * test; without that, contexts from earlier tests would change what FindLatestContext returns.
 */
using System.Linq;
using System.Reflection;
using Chat.Core.Helpers.Telemetry;
using Xunit;

namespace Chat.Core.Tests
{
    public class TelemetryTests
    {
        /// <summary>
        /// Every pause and resume in these tests uses this reason, so its name is the key read from
        /// Partials.
        /// </summary>
        const CTQ.Partials Reason = CTQ.Partials.AppInBackground;

        public TelemetryTests()
        {
            // CTQ keeps one static registry; each test starts from an empty one.
            foreach (var name in new[] { "_ctqQueuedEntries", "_globalCTQs" })
            {
                // Each field is found by name and emptied through its own Clear method. If either
                // field is renamed, GetField returns null and the constructor throws before any
                // test runs.
                var registry = typeof(CTQ).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                registry.GetType().GetMethod("Clear").Invoke(registry, null);
            }
        }

        /// <summary>
        /// SendMessage passes at 1.9 and fails at 2.1, so twice its threshold lies between the two.
        /// Call still passes at 1000.
        /// </summary>
        [Theory]
        [InlineData(CTQ.Scenarios.SendMessage, 1.9, true)]
        [InlineData(CTQ.Scenarios.SendMessage, 2.1, false)]
        [InlineData(CTQ.Scenarios.Call, 1000, true)]
        public void CheckUnderThresholdLimit_AllowsTwiceTheScenarioThreshold(CTQ.Scenarios scenario, double duration, bool expected)
        {
            // The context starts at time 1 and ends at 1 + duration, so the measured time is
            // exactly the duration.
            var ctq = new CTQContext(scenario.ToString(), 1, false);
            ctq.TimeInfo.EndTime = 1 + duration;

            Assert.Equal(expected, CTQ.CheckUnderThresholdLimit(ctq));
        }

        [Fact]
        public void Start_RegistersContextByScenarioAndId()
        {
            var first = CTQ.Start(CTQ.Scenarios.Push);
            var second = CTQ.Start(CTQ.Scenarios.Push);
            CTQ.Start(CTQ.Scenarios.Boot);

            // Of two Push starts the later one is the latest. Ids find any registered context, id
            // 0 finds none, and a scenario never started gives null.
            Assert.Same(second, CTQ.FindLatestContext(CTQ.Scenarios.Push));
            Assert.Same(first, CTQ.GetContext(first.Id));
            Assert.Null(CTQ.GetContext(0));
            Assert.Null(CTQ.FindLatestContext(CTQ.Scenarios.Call));
        }

        [Fact]
        public void Start_EvictsOldestEntryOnceQueueIsFull()
        {
            // After 101 Boot starts, one more start leaves boots[0] unregistered, while boots[100]
            // is still the latest Boot.
            var boots = Enumerable.Range(0, 101).Select(_ => CTQ.Start(CTQ.Scenarios.Boot)).ToList();

            CTQ.Start(CTQ.Scenarios.Push);

            Assert.Null(CTQ.GetContext(boots[0].Id));
            Assert.Same(boots[100], CTQ.FindLatestContext(CTQ.Scenarios.Boot));
        }

        [Fact]
        public void End_RecordsOneEndUnlessMultipleEndsAllowed()
        {
            var single = CTQ.Start(CTQ.Scenarios.Boot);
            CTQ.End(single, "first");
            var endTime = single.TimeInfo.EndTime;
            // A second End on a single-end context changes nothing. EndTime and the one stage
            // "first => Scenario Ended" both stay as the first call left them.
            CTQ.End(single, "second");

            Assert.True(single.Ended);
            Assert.Equal(endTime, single.TimeInfo.EndTime);
            Assert.Equal("first => Scenario Ended", Assert.Single(single.Stages).StageName);

            // Passing true as the third argument allows several ends, and each one adds its own
            // stage.
            var multi = new CTQContext(CTQ.Scenarios.Boot.ToString(), CTQ.ElapsedTime, true);
            CTQ.End(multi, "first");
            CTQ.End(multi, "second");

            Assert.Equal(2, multi.Stages.Count);
        }

        [Fact]
        public void End_ClearsTrackDurationOnlyWithinThreshold()
        {
            var quick = CTQ.Start(CTQ.Scenarios.SendMessage, true);
            var slow = CTQ.Start(CTQ.Scenarios.SendMessage, true);
            // Moving StartTime back by 10 takes slow past its threshold. End then clears
            // TrackDuration for quick, which stayed within the threshold, and leaves it set for
            // slow.
            slow.TimeInfo.StartTime -= 10;

            CTQ.End(quick);
            CTQ.End(slow);

            Assert.False(quick.TrackDuration);
            Assert.True(slow.TrackDuration);
        }

        [Fact]
        public void ScenarioOverloads_ActOnLatestContextOfEachFlaggedScenario()
        {
            var oldBoot = CTQ.Start(CTQ.Scenarios.Boot);
            var boot = CTQ.Start(CTQ.Scenarios.Boot);
            var push = CTQ.Start(CTQ.Scenarios.Push);
            var call = CTQ.Start(CTQ.Scenarios.Call);

            // Scenario flags act on the latest context of each flagged scenario. Boot and push
            // each get one open partial for Reason, while oldBoot and call get none.
            CTQ.Pause(CTQ.Scenarios.Boot | CTQ.Scenarios.Push, Reason);
            Assert.Single(boot.Partials[Reason.ToString()]);
            Assert.Single(push.Partials[Reason.ToString()]);
            Assert.Empty(oldBoot.Partials);
            Assert.Empty(call.Partials);

            // Resume keeps the Reason key but empties its queue.
            CTQ.Resume(CTQ.Scenarios.Boot | CTQ.Scenarios.Push, Reason);
            Assert.Empty(boot.Partials[Reason.ToString()]);

            // SendMessage is flagged but was never started, and that does not stop boot and push
            // from ending. Only those two end.
            CTQ.End(CTQ.Scenarios.Boot | CTQ.Scenarios.Push | CTQ.Scenarios.SendMessage);
            Assert.True(boot.Ended && push.Ended);
            Assert.False(oldBoot.Ended || call.Ended);
        }

        [Fact]
        public void PauseAll_SkipsExcludedScenarios_ResumeAllClosesOnePerContext()
        {
            var boot = CTQ.Start(CTQ.Scenarios.Boot);
            var push = CTQ.Start(CTQ.Scenarios.Push);

            // The first PauseAll skips Push and the second pauses both, so boot holds two open
            // partials and push holds one. ResumeAll then closes exactly one in each.
            CTQ.PauseAll(Reason, CTQ.Scenarios.Push);
            CTQ.PauseAll(Reason);
            Assert.Equal(2, boot.Partials[Reason.ToString()].Count);
            Assert.Single(push.Partials[Reason.ToString()]);

            CTQ.ResumeAll(Reason);
            Assert.Single(boot.Partials[Reason.ToString()]);
            Assert.Empty(push.Partials[Reason.ToString()]);
        }

        [Fact]
        public void Partials_QueuePerReasonAndEndOldestFirst()
        {
            // Partials for "r" queue in start order, so EndPartial at 4 closes the one started at
            // 2 and leaves 3. Ending an unknown reason adds no key.
            var ctq = new CTQContext(CTQ.Scenarios.Boot.ToString(), 1, false);
            ctq.AddPartial("r", false, 2);
            ctq.AddPartial("r", false, 3);
            ctq.EndPartial("r", 4);
            ctq.EndPartial("unknown", 4);

            Assert.Equal(3, ctq.Partials["r"].Single().StartTime);
            Assert.False(ctq.Partials.ContainsKey("unknown"));

            // Passing true drops the earlier partials of that reason: only the one started at 5
            // remains.
            ctq.AddPartial("r", true, 5);
            Assert.Equal(5, ctq.Partials["r"].Single().StartTime);

            // The second EndPartial finds the queue empty and neither throws nor adds anything.
            ctq.EndPartial("r", 6);
            ctq.EndPartial("r", 7);
            Assert.Empty(ctq.Partials["r"]);
        }

        [Fact]
        public void AddCTQStage_AppendsCallerAndDescriptionInOrder()
        {
            var ctq = new CTQContext(CTQ.Scenarios.Boot.ToString(), 1, false);

            // Each stage name is the description, then " => ", then the caller, in call order. The
            // call on a null context is allowed and adds nothing.
            ctq.AddCTQStage("one", "A");
            ctq.AddCTQStage("two", "B");
            ((CTQContext)null).AddCTQStage("three", "C");

            Assert.Equal(new[] { "A => one", "B => two" }, ctq.Stages.Select(s => s.StageName));
        }
    }
}
