using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// A named set of knob values.
    /// </summary>
    public interface IProfile
    {
        /// <summary>
        /// Gets the unique identifier of the profile.
        /// </summary>
        ProfileID ID { get; }

        /// <summary>
        /// Gets or sets the profile name.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets the time the profile was created (in local time).
        /// </summary>
        DateTime Created { get; }

        /// <summary>
        /// Gets the time the profile was last modified (in local time).
        /// </summary>
        DateTime Modified { get; }

        /// <summary>
        /// Gets or sets whether the profile is shown in the UI.
        /// </summary>
        bool UserVisible { get; set; }

        /// <summary>
        /// Gets or sets the knob -> value combinations of the profile.
        /// </summary>
        IDictionary<KnobID, ValueID> Values { get; set; }

        /// <summary>
        /// Gets or sets other metadata stored with the profile.
        /// </summary>
        IDictionary<string, string> Metadata { get; set; }

        /// <summary>
        /// Converts the profile to xml.
        /// </summary>
        XDocument ToXml();
    }
}
