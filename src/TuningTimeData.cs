using System;
using System.Collections.Generic;

namespace Intel.PerfTune.RemotingBoundary2 {

    /// <summary>
    /// Concrete implementation of an <see cref="ITuningTime"/> object.
    /// </summary>
    [Serializable]
    public class TuningTimeData : ITuningTime {

        /// <summary>
        /// Gets the identifier for this object.
        /// </summary>
        public TuningTimeID ID { get; set; }

        /// <summary>
        /// Describes the time desired for the script to run.
        /// This statement is advisory, as service-side code may be unable to
        /// control the amount of time a tuning operation could take; this should be
        /// considered a target time rather than an absolute amount. This is
        /// fulfilled by setting warmup counts, test counts, et cetera.
        /// </summary>
        public TimeSpan LowEstimate { get; set; }

        /// <summary>
        /// An estimate that describes some amount of time 'above' (larger than)
        /// the <see cref="LowEstimate"/>
        /// </summary>
        public TimeSpan HighEstimate { get; set; }


        /// <summary>
        /// Gets the collection of metadata for this object.
        /// </summary>
        public IDictionary<string, string> Metadata { get; set; }
    }
}
