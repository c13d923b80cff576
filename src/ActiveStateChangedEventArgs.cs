using System;
namespace Intel.PerfTune.RemotingBoundary2
{

    /// <summary>
    /// Represents the EventArgs associated with the ActiveStateChangedEvent.
    /// </summary>
    [Serializable]
    public class ActiveStateChangedEventArgs : EventArgs
    {

        /// <summary>
        /// The current state
        /// </summary>
        public IState CurrentState { get; set; }

        /// <summary>
        /// Constructs the EventArgs with the given state
        /// </summary>
        /// <param name="state"></param>
        public ActiveStateChangedEventArgs(IState state)
        {
            // The state is stored as given; a null state is not rejected, so handlers must allow
            // for a null CurrentState.
            this.CurrentState = state;
        }
    }
}
