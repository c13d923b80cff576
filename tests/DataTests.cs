/*
 * Checks the data types that cross the boundary: a monitor clone keeps its ID, limits, thresholds
 * and category, a category's metadata rejects additions, and completed-event arguments survive a
 * BinaryFormatter round trip with their profile, flags, log and test result.
 */
using System;
using System.Collections.Generic;
using Intel.PerfTune.RemotingBoundary2;
using Xunit;

public class DataTests
{
    [Fact]
    public void MonitorCloneCopiesLimitsThresholdsAndCategory()
    {
        var monitor = new MonitorData
        {
            ID = new MonitorID("CoreTemperature"),
            Category = new Category("Processor", 2, new Dictionary<string, string> { { "unit", "C" } }),
            Min = new Value(new ValueID(0)),
            Max = new Value(new ValueID(100)),
            Thresholds = new Dictionary<EnThreshold, IValue> { { EnThreshold.Critical, new Value(new ValueID(95)) } },
        };
        var clone = (MonitorData)monitor.Clone();

        Assert.Equal(monitor.ID, clone.ID);
        Assert.Equal(new ValueID(0), clone.Min.ID);
        Assert.Equal(new ValueID(100), clone.Max.ID);
        Assert.Equal(new ValueID(95), clone.Thresholds[EnThreshold.Critical].ID);
        // The thresholds dictionary in the clone is a new instance, not the original's.
        Assert.NotSame(monitor.Thresholds, clone.Thresholds);
        Assert.Equal(2u, clone.Category.Order);
        Assert.Equal("C", clone.Category.Metadata["unit"]);
    }

    [Fact]
    public void CategoryMetadataIsReadOnly()
    {
        var category = new Category("Processor", null);
        // Adding to a category's metadata must throw NotSupportedException, so callers can't edit
        // it.
        Assert.Throws<NotSupportedException>(() => category.Metadata.Add("unit", "C"));
    }

    [Fact]
    public void EventDataCrossesTheBoundary()
    {
        var result = new Profile("Tuned");
        result.Values[new KnobID("CoreRatio")] = new ValueID(44);
        var completed = KnobTests.RoundTrip(new AutoTuneCompletedEventArgs
        {
            Result = result,
            SessionFlags = AutoTuneSessionFlags.ThermalThrottleOccurred | AutoTuneSessionFlags.TestGateFailure,
            Log = new List<IAutoTuneLogItem> { new AutoTuneLogItem { Text = "stable at 44" } },
        });

        // The profile ID and its CoreRatio value of 44 must come back equal after the round trip,
        // which relies on the IDs comparing by their text.
        Assert.Equal(result.ID, completed.Result.ID);
        Assert.Equal(new ValueID(44), completed.Result.Values[new KnobID("CoreRatio")]);
        // The two flags ORed together must equal 0x3, so this also pins their numeric values
        // across serialization.
        Assert.Equal((AutoTuneSessionFlags)0x3, completed.SessionFlags);
        Assert.Equal("stable at 44", ((AutoTuneLogItem)completed.Log[0]).Text);

        var test = KnobTests.RoundTrip(new TestCompletedEventArgs { Test = new TestID("Stress"), Status = TestState.Completed });
        Assert.Equal(new TestID("Stress"), test.Test);
        Assert.Equal(TestState.Completed, test.Status);
    }
}
