namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// How an autotune operation ended.
    /// </summary>
    public enum AutoTuneResultStatus
    {
        Succeeded,
        Failed,
        Canceled,
    }
}
