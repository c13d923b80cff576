namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// The AutoTune part of the tuning interface.
    /// </summary>
    public interface IAutoTuning
    {
    }
}
