namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// A value that a knob or monitor can hold.
    /// </summary>
    public interface IValue
    {
        /// <summary>
        /// Gets the unique identifier of the value.
        /// </summary>
        ValueID ID { get; }
    }
}
