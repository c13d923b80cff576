using System;

namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// A plain value known only by its identifier.
    /// </summary>
    [Serializable]
    public class Value : IValue
    {
        /// <summary>
        /// Creates a value with the given identifier.
        /// </summary>
        public Value(ValueID id)
        {
            this.ID = id;
        }

        /// <summary>
        /// Gets the unique identifier of the value.
        /// </summary>
        public ValueID ID { get; private set; }
    }
}
