/*
 * Connects to the host service, builds a State of two knobs active at 40, proposes 1.25 for
 * CoreVoltage, saves the state's profile as XML in the temp folder, then reloads that file and
 * prints each knob value.
 */
using System;
using System.IO;
using Intel.PerfTune.RemotingBoundary2;

public static class Program
{
    public static void Main()
    {
        new PerfTuneChannel().Connect();

        var state = new State();
        foreach (var knob in new[] { "CoreRatio", "CoreVoltage" })
        {
            var data = new KnobData { Active = new KnobValue(40) };
            data.Configuration.ID = new KnobID(knob);
            state.Knobs.Add(data.Configuration.ID, data);
        }
        state.Knobs[new KnobID("CoreVoltage")].Proposed = new KnobValue(1.25);

        var path = Path.Combine(Path.GetTempPath(), "example-profile.xml");
        state.ToProfile().ToXml().Save(path);
        var loaded = Profile.FromXml(path);

        Console.WriteLine(loaded);
        foreach (var value in loaded.Values)
            Console.WriteLine("  {0} = {1}", value.Key, value.Value);
    }
}
