using System;
using System.Collections.Generic;

namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// Concrete implementation of an <see cref="IVoltageSpecification"/> object.
    /// </summary>
    [Serializable]
    public class VoltageSpecData : IVoltageSpecification
    {
        /// <summary>
        /// Gets the identifier for this object
        /// </summary>
        public VoltageSpecID ID { get; set; }

        /// <summary>
        /// A collection of name -> value pairs that define the metadata for
        /// this object.
        /// </summary>
        public IDictionary<string, string> Metadata { get; set; }
    }
}
