namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// AutoTune metadata: instructions and expectations for a service.
    /// </summary>
    public interface IAutoTune
    {
    }
}
