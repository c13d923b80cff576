namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// The PerfTune host service, as PerfTuneChannel reaches it across the remoting boundary.
    /// </summary>
    public interface IService
    {
        /// <summary>
        /// Registers a client process, so the service can track it.
        /// </summary>
        /// <param name="processId">The id of the client process</param>
        void RegisterProcess(int processId);
    }
}
