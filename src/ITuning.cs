using System.Collections.Generic;
using System;

namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// This interface provides for management of knobs and the continuous and adaptive tuning 
    /// process.
    /// </summary>
    /// <remarks>
    /// This interface represents another interface style for tuning in PerfTune.  In this one,
    /// the knobs are exposed externally and the client can have more fine-grained control of the
    /// proposal process.
    /// </remarks>
    public interface ITuning : IAutoTuning
    {
        /// <summary>
        /// Locks the current state from being changed, and returns the proper state to lock this into.
        /// </summary>
        /// <param name="token">An identifier needed later to unlock the current state.</param>
        /// <param name="active">The profile that will be unlocked when this call is unlocked.
        /// </param>
        bool Lock(out string token, out IState active);

        /// <summary>
        /// Unlock.
        /// </summary>
        void Unlock(string token);

        /// <summary>
        /// Locked changed.
        /// </summary>
        event EventHandler<LockChangedEventArgs> LockChanged;

        /// <summary>
        /// Locked.
        /// </summary>
        bool Locked { get; }
        /// <summary>
        /// Current state.
        /// </summary>
        IState CurrentState { get; }
        /// <summary>
        /// Active state changed.
        /// </summary>
        event EventHandler<ActiveStateChangedEventArgs> ActiveStateChanged;

        /// <summary>
        /// Proposes the sample.
        /// </summary>
        /// <param name="proposal">The sample to be proposed.</param>
        /// <returns>True if accepted, false if rejected.</returns>
        bool Propose(IDictionary<KnobID, ValueID> proposal, out IState result);

        /// <summary>
        /// Propose a profile, which encapsulates a sampling of knobs and their values.
        /// </summary>
        /// <param name="proposal">The profile</param>
        /// <param name="result">The state after proposal.</param>
        /// <returns>True if accepted, false if rejected.</returns>
        bool Propose(IProfile proposal, out IState result);

        /// <summary>
        /// Activate.
        /// </summary>
        void Activate();

        /// <summary>
        /// Takes the overrideRealTime choice that the parameterless Activate does not expose to
        /// callers.
        /// </summary>
        void Activate(bool overrideRealTime);
        /// <summary>
        /// Reboot the system so that boot time tunings will be applied.
        /// </summary>
        void Reboot();
        /// <summary>
        /// Discard staged changes.
        /// </summary>
        void Discard(out IState result);
        /// <summary>
        /// Boot errors.
        /// </summary>
        IDictionary<KnobID, string> BootErrors { get; }
        /// <summary>
        /// Reports access as a bool, so a client can check it before calling members that lock,
        /// propose or activate.
        /// </summary>
        bool CheckPermission();
    }
}
