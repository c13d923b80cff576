/*
 * Tests Profile: edits advance Modified, rename rules, XML round trips through a document and a
 * file, inputs that FromXml turns into null, and a DefaultsProfile whose values and setters refuse
 * changes. LoadedProfile backdates Modified so every edit must move it forward.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Intel.PerfTune.RemotingBoundary2;
using Xunit;

public class ProfileTests
{
    /// <summary>A profile loaded from XML whose Modified date lies in the past</summary>
    private static Profile LoadedProfile(string name = "Gaming")
    {
        var doc = new Profile(name).ToXml();
        // Backdating keeps EditingMovesModified from failing when an edit lands within the clock's
        // resolution of the profile's creation.
        doc.Root.Element("dateModified").Value = "2000-01-01T00:00:00Z";
        return Profile.FromXml(doc);
    }

    [Fact]
    public void EditingMovesModified()
    {
        var edits = new Action<Profile>[]
        {
            p => p.Name = "Quiet",
            p => p.UserVisible = false,
            // FromXml set Values through its setter, so this also checks the new dictionary is watched.
            p => p.Values.Add(new KnobID("CoreRatio"), new ValueID(40)),
            p => p.Values = new Dictionary<KnobID, ValueID>(),
            p => p.Metadata["author"] = "me",
        };
        foreach (var edit in edits)
        {
            var profile = LoadedProfile();
            var before = profile.Modified;
            edit(profile);
            // Each edit runs on a fresh profile, so one edit's timestamp can't mask another's.
            Assert.True(profile.Modified > before);
        }
    }

    [Fact]
    public void RenameRules()
    {
        var profile = LoadedProfile();
        var before = profile.Modified;
        // A rename that differs only in case is ignored: the name stays Gaming and Modified does
        // not move.
        profile.Name = "GAMING";
        Assert.Equal("Gaming", profile.Name);
        Assert.Equal(before, profile.Modified);

        // An empty name falls back to the profile ID's text, both when renaming and when
        // constructing.
        profile.Name = "";
        Assert.Equal(profile.ID.ToString(), profile.Name);
        var unnamed = new Profile("");
        Assert.Equal(unnamed.ID.ToString(), unnamed.Name);
    }

    [Fact]
    public void XmlRoundTrip()
    {
        var profile = LoadedProfile();
        profile.Values[new KnobID("CoreRatio")] = new ValueID(40);
        profile.Values[new KnobID("Mode")] = new ValueID("Turbo");
        profile.Metadata["author"] = "me";
        var path = Path.GetTempFileName();
        try
        {
            profile.ToXml().Save(path);
            // Loading from the in-memory document and from the saved file must give the same
            // result.
            foreach (var loaded in new[] { Profile.FromXml(profile.ToXml()), Profile.FromXml(path) })
            {
                Assert.Equal(profile.ID, loaded.ID);
                Assert.Equal("Gaming", loaded.Name);
                // Values are sorted by key text before comparing, since the two dictionaries need
                // not enumerate in the same order.
                Assert.Equal(profile.Values.OrderBy(v => v.Key.ToString()), loaded.Values.OrderBy(v => v.Key.ToString()));
                Assert.Equal("me", loaded.Metadata["author"]);
                Assert.Equal(profile.Created, loaded.Created);
                Assert.Equal(profile.Modified, loaded.Modified);
            }
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public void BadXmlGivesNull()
    {
        Assert.Null(Profile.FromXml(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml")));

        var path = Path.GetTempFileName();
        try
        {
            // A file with a DOCTYPE declaring an entity must load as null rather than be parsed.
            File.WriteAllText(path, "<!DOCTYPE profile [<!ENTITY x \"y\">]>" + new Profile("Gaming").ToXml());
            Assert.Null(Profile.FromXml(path));
        }
        finally
        {
            File.Delete(path);
        }

        var otherVersion = new Profile("Gaming").ToXml();
        // A version attribute other than the one ToXml writes makes the profile unloadable.
        otherVersion.Root.SetAttributeValue("version", "2.0");
        Assert.Null(Profile.FromXml(otherVersion));

        var noUserVisible = new Profile("Gaming").ToXml();
        noUserVisible.Root.Element("userVisible").Remove();
        Assert.Null(Profile.FromXml(noUserVisible));
    }

    [Fact]
    public void DefaultsProfileIsReadOnly()
    {
        var knob = new KnobID("CoreRatio");
        IProfile defaults = new DefaultsProfile(new Dictionary<KnobID, ValueID> { { knob, new ValueID(40) } });

        Assert.Equal(new ValueID(40), defaults.Values[knob]);
        // Writing through the values dictionary throws NotSupportedException, while the Values and
        // Name setters throw NotImplementedException.
        Assert.Throws<NotSupportedException>(() => defaults.Values[knob] = new ValueID(41));
        Assert.Throws<NotImplementedException>(() => defaults.Values = new Dictionary<KnobID, ValueID>());
        Assert.Throws<NotImplementedException>(() => defaults.Name = "Mine");
    }
}
