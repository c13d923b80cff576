namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// An AutoTune preview, used by the service to estimate times.
    /// </summary>
    public interface IAutoTunePreview
    {
    }
}
