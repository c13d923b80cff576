namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// The input of an AutoTune run.
    /// </summary>
    public interface IAutoTuneInput
    {
    }
}
