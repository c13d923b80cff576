using System;
using System.Collections.Generic;


namespace Intel.PerfTune.RemotingBoundary2 {
    /// <summary>
    /// Concrete implementation of an AutoTune metadata, used to provide instructions and
    /// expectations to a given service
    /// </summary>
    [Serializable]
    public class AutoTuneData : IAutoTune
    {
        /// <summary>
        /// Gets the unique identifier for this script.
        /// </summary>
        public AutoTuneID ID { get; set; }

        /// <summary>
        /// Gets the name-value pairs that might provide additional configuration information
        /// to the service handling this script.
        /// </summary>
        public IDictionary<string, string> Metadata { get; set; }

        /// <summary>
        /// Gets the definition of the category this script lives in.
        /// </summary>
        public ICategory Category { get; set; }

        /// <summary>
        /// The configuration details of this script,
        /// describing the work to be accomplished
        /// </summary>
        public IConfiguration Configuration { get; set; }

        /// <summary>
        /// Gets a collection of tuning times for the script. Each time is associated with
        /// a single voltage specification. In other words, there may be multiple tuning times
        /// for different voltages specifications.
        /// </summary>
        /// <remarks>
        /// This value could be null.
        /// </remarks>
        public IList<ITuningTime> TuningTimes { get; set;  }

        /// <summary>
        /// Gets a colleciton of a voltage requirements.
        /// </summary>
        public IList<IVoltageSpecification> VoltageSpecifications { get; set; }
    }
}
