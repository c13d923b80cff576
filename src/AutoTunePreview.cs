using System;
using System.Collections.Generic;

namespace Intel.PerfTune.RemotingBoundary2 {

    /// <summary>
    /// Concrete implementation of an AutoTune preview object.
    /// Instances of this object are intended to be constructed by
    /// plug-in authors and given back to the service
    /// to assist the service in generating reasonable time estimates.
    /// </summary>
    [Serializable]
    public class AutoTunePreview : IAutoTunePreview {

        /// <summary>
        /// A dictionary of voltage limit overrides. The keys to the dictionary
        /// are the voltage controls this plugin can affect; the value represents
        /// the maximum value that this plugin is capable of changing. The service
        /// will calculate the amount of time it will take to step the voltage to
        /// this maximum value from the lowest supported, and incorporate that time
        /// estimate into the total estimate.
        /// If the maximum voltage value is not specified explicitly here, the service
        /// will need to ask the hardware for this information.
        /// </summary>
        public IDictionary<KnobID, IValue> VoltageLimits { get; private set; }

        /// <summary>
        /// An estimate of the low-end of the amount of time this AutoTune score
        /// will take to complete. This time estimate could include micro stability
        /// tests or battery drain tests.
        /// </summary>
        public TimeSpan LowEstimate { get; set; }

        /// <summary>
        /// An estimate of the high-end of the amount of time this AutoTune score will
        /// take to complete, in addition to the low-end estimate.
        /// </summary>
        public TimeSpan HighEstimate { get; set; }

        /// <summary>
        /// Gets the list of strings indicating 'stage' names 
        /// </summary>
        public IList<string> Stages { get; private set; }

        /// <summary>
        /// Initializes the object.
        /// </summary>
        public AutoTunePreview() {
            // Both collections start empty and have private setters, so plug-ins fill them in
            // place and consumers can rely on them being non-null after construction.
            this.Stages = new List<string>();
            // An empty dictionary means no override for any knob, leaving the service to ask the
            // hardware for each maximum.
            this.VoltageLimits = new Dictionary<KnobID, IValue>();
        }
    }
}
