namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// An AutoTune log entry.
    /// </summary>
    public interface IAutoTuneLogItem
    {
    }
}
