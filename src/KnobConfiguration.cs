using System;
using System.Collections.Generic;

namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// The configuration of a knob: its identifier, monitor, properties, metadata and category.
    /// </summary>
    [Serializable]
    public class KnobConfiguration
    {
        public KnobID ID;               // unique identifier of the knob
        public MonitorID Monitor;       // monitor that describes the knob value
        public IDictionary<string, string> Properties = new Dictionary<string, string>();
        public IDictionary<string, string> Metadata = new Dictionary<string, string>();
        public ICategory Category;      // category the knob is browsed under
    }
}
