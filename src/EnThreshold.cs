namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// Threshold levels of a monitor, the keys of MonitorData.Thresholds.
    /// </summary>
    public enum EnThreshold
    {
        Warning,
        Critical,
    }
}
