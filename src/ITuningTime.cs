namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// A tuning time of an AutoTune script.
    /// </summary>
    public interface ITuningTime
    {
    }
}
