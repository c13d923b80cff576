namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// A knob: its identifier, controls, values and monitor.
    /// </summary>
    public interface IKnob
    {
        /// <summary>
        /// Gets the unique identifier of the knob.
        /// </summary>
        KnobID ID { get; }

        /// <summary>
        /// Gets the knob controls - settability, reboot requirement etc.
        /// </summary>
        IControl Control { get; }

        /// <summary>
        /// Gets the knob values - active, boot, default etc.
        /// </summary>
        IKnobValues Values { get; }

        /// <summary>
        /// Gets the monitor that describes the knob value and monitors it.
        /// </summary>
        MonitorID Monitor { get; }
    }
}
