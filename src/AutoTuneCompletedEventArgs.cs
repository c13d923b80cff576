using System;
using System.Collections.Generic;

namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// Serializable event data for a completed autotune operation
    /// </summary>
    [Serializable]
    public class AutoTuneCompletedEventArgs: EventArgs
    {
        /// <summary>
        /// Autotune input
        /// </summary>
        public IAutoTuneInput AutoTuneInput { get; set; }

        /// <summary>
        /// Time the autotune started
        /// </summary>
        public DateTime AutoTuneStarted { get; set; }

        /// <summary>
        /// The results
        /// </summary>
        public IProfile Result { get; set; }

        /// <summary>
        /// Flags for the session. This class crosses the remoting boundary by serialization, so
        /// every value it holds, including the objects behind the interface-typed properties, must
        /// itself be serializable.
        /// </summary>
        public AutoTuneSessionFlags SessionFlags { get; set; }

        /// <summary>
        /// The status of the operation
        /// </summary>
        public AutoTuneResultStatus Status { get; set; }

        /// <summary>
        /// For performance, the elapsed time of the entire operation
        /// </summary>
        public TimeSpan ElapsedTime { get; set; }

        /// <summary>
        /// The log
        /// </summary>
        public IList<IAutoTuneLogItem> Log {get; set; }
    }
}
