using System;

namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// Simple event describing the locked/unlocked state of a resource.
    /// </summary>
    [Serializable]
    public class LockChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Whether the object is locked.
        /// </summary>
        public bool Locked { get; set; }

        /// <summary>
        /// Constructs the event object
        /// </summary>
        /// <param name="locked"></param>
        public LockChangedEventArgs(bool locked)
        {
            // Only the flag is stored; the args do not identify which resource changed, so
            // handlers must know that from the sender.
            this.Locked = locked;
        }
    }
}
