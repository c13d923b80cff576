using System;
using System.Collections.Generic;

using System.Globalization;


namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// Concrete implementation of an AutoTune log item.
    /// </summary>
    [Serializable]
    public class AutoTuneLogItem : IAutoTuneLogItem
    {
        /// <summary>
        /// The time this log entry was made
        /// </summary>
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// The path to the object or objects affected by this log entry.
        /// </summary>
        public IList<uint> Author { get; set; }

        /// <summary>
        /// Log message, possibly internationalized text from plug-in.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Constructs the object
        /// </summary>
        public AutoTuneLogItem()
        {
        }

        /// <summary>
        /// Returns a string representation of the object.
        /// </summary>
        /// <returns>A string representation of the object.</returns>
        public override string ToString()
        {
            // Invariant culture keeps the timestamp format the same in every process culture, for
            // example "[date time] text". Author is left out of the string, so two entries from
            // different objects can read identically.
            return String.Format(System.Globalization.CultureInfo.InvariantCulture, "[{0}] {1}", this.TimeStamp, this.Text);
        }
    }
}
