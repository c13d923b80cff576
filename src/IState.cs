using System.Collections.Generic;

namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// A complete system configuration: its knobs and their errors.
    /// </summary>
    public interface IState
    {
        /// <summary>
        /// Gets the knobs in the configuration.
        /// </summary>
        IDictionary<KnobID, IKnob> Knobs { get; }

        /// <summary>
        /// Gets the errors in the configuration, by knob.
        /// </summary>
        IDictionary<KnobID, string> Errors { get; }
    }
}
