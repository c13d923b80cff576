/*
 * Tests knobs and states built through small helpers: ToProfile choosing values, Diff between
 * states, cloning, the IKnob views and hash of KnobData, and KnobValue equality, conversion and
 * serialization. RoundTrip is shared with DataTests to push objects through a BinaryFormatter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Intel.PerfTune.RemotingBoundary2;
using Xunit;

public class KnobTests
{
    /// <summary>
    /// Casts active and proposed to IComparable, so only comparable values work; a null proposed
    /// leaves Proposed unset.
    /// </summary>
    private static KnobData Knob(string id, object active, object proposed = null)
    {
        var knob = new KnobData { Active = new KnobValue((IComparable)active) };
        if (proposed != null)
            knob.Proposed = new KnobValue((IComparable)proposed);
        knob.Configuration.ID = new KnobID(id);
        return knob;
    }

    private static State StateOf(params KnobData[] knobs)
    {
        var state = new State();
        foreach (var knob in knobs)
            state.Knobs.Add(knob.Configuration.ID, knob);
        return state;
    }

    internal static T RoundTrip<T>(T value)
    {
        var formatter = new BinaryFormatter();
        using (var stream = new MemoryStream())
        {
            formatter.Serialize(stream, value);
            // Rewinding is needed because Serialize leaves the stream at its end, where
            // Deserialize would find nothing.
            stream.Position = 0;
            return (T)formatter.Deserialize(stream);
        }
    }

    [Fact]
    public void StateToProfileTakesProposedOverActive()
    {
        // CoreRatio has proposed 42 over active 40 and is expected as 42; Mode has no proposal, so
        // its active Turbo is used.
        var profile = StateOf(Knob("CoreRatio", 40, 42), Knob("Mode", "Turbo")).ToProfile();

        Assert.Equal(new ValueID(42), profile.Values[new KnobID("CoreRatio")]);
        Assert.Equal(new ValueID("Turbo"), profile.Values[new KnobID("Mode")]);
    }

    [Fact]
    public void StateDiffs()
    {
        var shared = Knob("Mode", "Turbo");
        var current = StateOf(Knob("CoreRatio", 40), shared, Knob("Fan", 1));
        // Fan is 1 in current and 1L here; both give ValueID text "1", so no difference is
        // expected, leaving only CoreRatio (40 against 41).
        var target = StateOf(Knob("CoreRatio", 41), Knob("Mode", "Turbo"), Knob("Fan", 1L));

        Assert.Equal(new[] { "CoreRatio" }, current.Diff(target).Keys.Select(k => k.ToString()));
        Assert.Equal(new[] { "CoreRatio" }, current.Diff((IState)target).Keys.Select(k => k.ToString()));

        var other = StateOf(shared, Knob("Cache", 8));
        var onlyInOne = current.Diff((IState)other).Keys.Select(k => k.ToString()).OrderBy(k => k);
        // Knobs present in just one state count as differences: Cache only in other, CoreRatio and
        // Fan only in current, while the shared Mode knob drops out.
        Assert.Equal(new[] { "Cache", "CoreRatio", "Fan" }, onlyInOne);
    }

    [Fact]
    public void StateCloneSharesKnobsCopiesDictionaries()
    {
        var state = StateOf(Knob("CoreRatio", 40));
        var clone = (State)state.Clone();

        // The clone shares knob objects, so this change shows in the original as 41, while the
        // added knob and error stay out of the original's dictionaries.
        clone.Knobs[new KnobID("CoreRatio")].Active = new KnobValue(41);
        clone.Knobs.Add(new KnobID("Fan"), Knob("Fan", 1));
        clone.Errors.Add(new KnobID("Fan"), "locked");

        Assert.Equal(41, state.Knobs[new KnobID("CoreRatio")].Active.IntValue);
        Assert.Single(state.Knobs);
        Assert.Empty(state.Errors);
    }

    [Fact]
    public void KnobThroughInterfacesAndHash()
    {
        var data = Knob("CoreRatio", 40, 42);
        data.Settable = true;
        data.Configuration.Monitor = new MonitorID("CoreFrequency");
        data.Configuration.Category = new Category("Processor/Core", 1);
        data.SupportedValues.Add(new KnobValue(40));
        IKnob knob = data;

        Assert.Equal(new KnobID("CoreRatio"), knob.ID);
        Assert.Equal(new MonitorID("CoreFrequency"), knob.Monitor);
        Assert.True(knob.Control.Settable);
        Assert.Equal("Processor/Core", knob.Control.Category.Path);
        Assert.Equal(new ValueID(40), knob.Values.Active.ID);
        Assert.Equal(new ValueID(42), knob.Values.Proposed.ID);
        knob.Values.Supported.Add(new KnobValue(41));
        // Supported through IKnob is a copy: adding 41 to it leaves SupportedValues with one
        // entry.
        Assert.Single(data.SupportedValues);

        var hash = data.Hash;
        // Settable is left out of the hash, so changing it keeps CheckHash true; changing Active
        // makes it false.
        data.Settable = false;
        Assert.True(data.CheckHash(hash));
        data.Active = new KnobValue(41);
        Assert.False(data.CheckHash(hash));
    }

    private class Volts : KnobValue
    {
        public Volts(IComparable value) : base(value) { }
    }

    [Fact]
    public void KnobValueComparison()
    {
        var five = new KnobValue(5);
        Assert.True(five == new KnobValue(5));
        Assert.True(five != new KnobValue(6));
        Assert.True(five.Equals(5L));
        Assert.True(five.CompareTo(new KnobValue(10)) < 0);
        // Text "5" must equal and hash like the number 5, so the HashSet lookup finds it.
        Assert.True(new KnobValue("5").Equals(five));
        Assert.Contains(new KnobValue("5"), new HashSet<KnobValue> { five });
        Assert.True(five.Equals(new Volts(5)));
        Assert.Equal(42, new KnobValue("42").IntValue);
        Assert.Equal(1.5f, new KnobValue("1.5").FloatValue);
    }

    [Fact]
    public void KnobValueSerialization()
    {
        var value = new KnobValue(1.25) { Display = "1.25 V" };
        var copy = RoundTrip(value);

        Assert.Equal(value.ID, copy.ID);
        Assert.Equal("1.25 V", copy.Display);
        Assert.Equal(1.25m, copy.Operand);
    }
}
