using System;
using System.Collections.Generic;


namespace Intel.PerfTune.RemotingBoundary2 {
    /// <summary>
    /// Concrete implementation of an AutoTune metadata, used to provide instructions and
    /// expectations to a given service
    /// </summary>
    [Serializable]
    public class AutoTuneInputData : IAutoTuneInput {
        /// <summary>
        /// Gets the <see cref="AutoTuneID"/> that this object follows.
        /// </summary>
        public AutoTuneID ScriptIdentifier { get; set; }

        /// <summary>
        /// Specifies the requirements for voltage for the instructions assigned to this run.
        /// This element is optional, the absence of which indicates that the instructions have
        /// no voltage requirement.
        /// </summary>
        public VoltageSpecID VoltageSpecification { get; set; }

        /// <summary>
        /// Indicates the amount of time the instructions should spend completing their operation.
        /// </summary>
        public TuningTimeID TuningTimeSpecification { get; set; }

        /// <summary>
        /// A collection of items whose keys define the distinct 'property'
        /// being set, and the value defines the particular value being set on that
        /// property. The contents of this dictionary are
        /// service specific, but as a general rule, implementors of new <see cref="IAutoTune"/>
        /// may always look here to find the configuration information they require.
        /// </summary>
        public IDictionary<ParamID, ValueID> Configuration { get; set; }
    }
}
