using System;
using System.Collections.Generic;

namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// Represents the event that is fired when an AutoTune progresses.
    /// </summary>
    [Serializable]
    public class AutoTuneProgressChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The ID of the AutoTune session making progress.
        /// </summary>
        public string AutoTuneSessionId { get; set; }

        /// <summary>
        /// The AutoTune input parameters.
        /// </summary>
        public IAutoTuneInput AutoTuneInput { get; set; }

        /// <summary>
        /// The starting time of the AutoTune session
        /// </summary>
        public DateTime AutoTuneStarted { get; set; }

        /// <summary>
        /// The amount of time remaining for the current task within this AutoTune session.
        /// </summary>
        public TimeSpan CurrentTaskTimeRemaining { get; set; }

        /// <summary>
        /// The total amount of time remaining the current AutoTune session.
        /// </summary>
        public TimeSpan CurrentSessionTimeRemaining { get; set; }

        /// <summary>
        /// A description of the current progress task.
        /// </summary>
        public string CurrentTaskDescription { get; set; }

        /// <summary>
        /// A human-friendly description of the current stage of AutoTune.
        /// </summary>
        public string CurrentStageDescription { get; set; }

        /// <summary>
        /// A collection of <see cref="IAutoTuneLogItem"/> objects describing events
        /// that occurred within this AutoTune execution.
        /// </summary>
        public IList<IAutoTuneLogItem> AutoTuneLog { get; set; }
    }
}
